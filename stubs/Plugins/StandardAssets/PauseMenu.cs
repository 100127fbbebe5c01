// Stand-in for Unity Standard Assets' PauseMenu: MenuOn pauses the game (Time.timeScale 0), MenuOff gives back the time scale it had before.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	float m_TimeScaleRef = 1f;
	bool m_Paused;

	public void MenuOn()
	{
		if (m_Paused)
			return;
		m_TimeScaleRef = Time.timeScale;
		Time.timeScale = 0f;
		m_Paused = true;
	}

	public void MenuOff()
	{
		if (!m_Paused)
			return;
		Time.timeScale = m_TimeScaleRef;
		m_Paused = false;
	}
}
