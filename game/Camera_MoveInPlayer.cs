/*
 * Follows the player along x only, holding the camera's starting y and z.
 */
using UnityEngine;

public class Camera_MoveInPlayer : MonoBehaviour {
GameObject Player;
float Camera_y;
float Camera_z;
public float Speed;


	void Start () {
    Player = GameObject.FindWithTag("Player");
    Camera_y = gameObject.transform.position.y;
    Camera_z = gameObject.transform.position.z;
	}
	
	void Update () {

    if(Player.transform.position.x != gameObject.transform.position.x)
    {
       float Distance = Vector2.Distance(Player.transform.position, gameObject.transform.position);
       Vector3 PlayerPosition = new Vector3(Player.transform.position.x, Camera_y, Camera_z);
       // Lerp factor is distance × deltaTime × Speed, clamped to 1: distance 2, deltaTime 0.02,
       // Speed 5 closes a fifth of the gap.
       gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, PlayerPosition, Distance*Time.deltaTime*Speed);
    }
	}
} //--------------------------------- class
