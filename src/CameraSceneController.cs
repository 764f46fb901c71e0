using UnityEngine;

/// <summary>
/// Sits on Scene11 beside scenefinish. WeldingDragEffect reports each item that lands on its lite;
/// the sixth runs the scene's finish.
/// </summary>
public class CameraSceneController : MonoBehaviour {

	int counter;

	public void CameraManage()
	{
		counter++;
		if(counter==6)
		{
			gameObject.GetComponent<scenefinish>().endscene();
		}
	}
}
