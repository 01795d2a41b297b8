/*
 * Each frame, checks for a finished touch or a left mouse release and raycasts from the main
 * camera. It logs the name of the object hit and, for six known names, opens the matching page
 * from webpageUrls.
 */
using System;

[Serializable]
public class moreGamesTap : UnityEngine.MonoBehaviour
{
	private UnityEngine.RaycastHit hitInfo;
	private UnityEngine.Ray ray;
	// The pages that openWebpage opens for IDs 1 to 6, in the order of tapManager's cases.
	public string[] webpageUrls;
	public virtual void Update()
	{
		tapManager();
	}

	public virtual void tapManager()
	{
		if (UnityEngine.Input.touches.Length > 0 && UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Ended)
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.touches[0].position);
		else if (UnityEngine.Input.GetMouseButtonUp(0))
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
		else
			return;

		if (UnityEngine.Physics.Raycast(ray, out hitInfo))
		{
			UnityEngine.GameObject objectHit = hitInfo.transform.gameObject;
			print("Hit: " + objectHit.name);
			// Names map to IDs 1 to 6, which openWebpage turns into indices 0 to 5, so webpageUrls
			// needs six entries. Hits on any other name do nothing.
			switch (objectHit.name)
			{
			case "__snakeFree":
				openWebpage(1);
				break;
			case "__snakeFull":
				openWebpage(2);
				break;
			case "__BTMFREE":
				openWebpage(3);
				break;
			case "__BTMFULL":
				openWebpage(4);
				break;
			case "__BrirevoWeb":
				openWebpage(5);
				break;
			case "__BrirevoFacebook":
				openWebpage(6);
				break;
			}
		}
	}

	public virtual void openWebpage(int _ID)
	{
		UnityEngine.Application.OpenURL(webpageUrls[_ID - 1]);
	}
}
