using UnityEngine;

/// <summary>
/// Attach to a close button that is a direct child of the panel; only the parent is hidden.
/// </summary>
public class OnlyClose : MonoBehaviour {
	//Закрытие панели во время
	public void ClosePanel ()
	{
		//Отключаем окно
		transform.parent.gameObject.SetActive(false);
	}
}
