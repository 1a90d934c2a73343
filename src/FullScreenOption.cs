/*
 * Pressing F5 toggles the display: from full screen it drops to a 1280×720 window, otherwise it
 * goes full screen at the monitor's current resolution.
 */
using UnityEngine;



[AddComponentMenu("Common/Full Screen Option")]
public class FullScreenOption : MonoBehaviour
{
	
	
	

    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F5))
        {
            if (Screen.fullScreen)
            {
                Screen.SetResolution(1280, 720, false);
            }
            else				
            {
                Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
            }
        }
    }
}										
