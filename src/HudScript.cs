using UnityEngine;

public class HudScript : MonoBehaviour
{
	public void updateHUD()
	{
		Debug.Log("HUD: enemies remaining " + LMC.g_enemyUnitsRemaining + ", escaped " + LMC.g_enemiesEscaped + " of " + LMC.currentLevelData.PABEscapeCount);
	}
}
