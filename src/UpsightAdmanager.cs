using UnityEngine;

public class UpsightAdmanager : MonoBehaviour
{
	public void SendContentRequest(string tag)
	{
		Upsight.sendContentRequest(tag);
	}
}
