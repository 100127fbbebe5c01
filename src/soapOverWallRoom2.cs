/*
 * A wall patch cleaned in two hover passes. With soap, each frame adds particles (2 in Bathroom,
 * 15 elsewhere) until the cap reaches preferedMaxParticles; it then marks the patch soaped,
 * disables its collider and reports the fill ratio to the parent CleanSmoke. With menshafa, once
 * the parent has soap on, each frame removes 2 or 5 particles, and at 1 or fewer it notifies
 * CleanSmoke and destroys itself. In Room2 and Bathroom, both passes wait until diamonds reach
 * that level's threshold.
 */
using UnityEngine;
using UnityEngine.Events;

public class soapOverWallRoom2 : MonoBehaviour
{
	Vector3 initialPoint;
	Vector3 screenPoint;
	Vector3 offset;
	public int preferedMaxParticles = 20;
	public bool hasSoapOn;

	void OnMouseEnter()
    {
		initialPoint = Input.mousePosition;

		if (CleanGameManager.currentTool == Tool.menshafa || CleanGameManager.currentTool == Tool.soap)
		{
			if (DiamondsManager.Instance.diamonds < CleanSmoke.diamondsNeededForRoom2 && LevelsManager.levelsName.Equals("Room2"))
            {
				DiamondsManager.Instance.ShowGuideToPlay(CleanSmoke.diamondsNeededForRoom2);
				return;
            } else if (DiamondsManager.Instance.diamonds < CleanSmoke.diamondsNeededForBathroom && LevelsManager.levelsName.Equals("Bathroom"))
            {
				DiamondsManager.Instance.ShowGuideToPlay(CleanSmoke.diamondsNeededForBathroom);
			}
		}
	}

	void OnMouseOver()
    {
		if (DiamondsManager.Instance.diamonds < CleanSmoke.diamondsNeededForRoom2 && LevelsManager.levelsName.Equals("Room2") || DiamondsManager.Instance.diamonds < CleanSmoke.diamondsNeededForBathroom && LevelsManager.levelsName.Equals("Bathroom"))
			return;

		if (CleanGameManager.currentTool == Tool.soap)
		{
            // Example with the default 20, starting from 0: outside the Bathroom the cap goes 15
            // then 30, so CheckSoap receives 30/20 = 1.5. In the Bathroom it climbs by 2 to
            // exactly 20 and receives 1.
            if (GetComponent<ParticleSystem>().maxParticles <= preferedMaxParticles && !hasSoapOn)
			{
				initialPoint = Input.mousePosition;

                if (LevelsManager.levelsName.Equals("Bathroom"))
                {
					GetComponent<ParticleSystem>().maxParticles += 2;
                } else
                {
					GetComponent<ParticleSystem>().maxParticles += 15;
				}
				

                if (GetComponent<ParticleSystem>().maxParticles >= preferedMaxParticles)
                {
                    hasSoapOn = true;
                    GetComponent<BoxCollider>().enabled = false;
                    GetComponentInParent<CleanSmoke>().CheckSoap((float)GetComponent<ParticleSystem>().maxParticles / preferedMaxParticles);
                }
			}
		}
		else if (CleanGameManager.currentTool == Tool.menshafa && GetComponentInParent<CleanSmoke>().hasSoapOn)
		{
            Debug.Log("Manshaf");

            if (GetComponent<ParticleSystem>().maxParticles > 0)
			{
				initialPoint = Input.mousePosition;

				if (LevelsManager.levelsName.Equals("Bathroom"))
				{
					GetComponent<ParticleSystem>().maxParticles -= 2;
				}
				else
				{
					GetComponent<ParticleSystem>().maxParticles -= 5;
				}

                if (GetComponent<ParticleSystem>().maxParticles <= 1)
                {
                    GetComponentInParent<CleanSmoke>().CheckManshafa();
                    Destroy(gameObject);
                }
			}
		}
        Debug.Log("OnMouseOver");
	}

    void RemoveTool()
    {
		KitchenManager.CurrentTool = Tool.noTool;
	}

}
