/*
 * Draws an IMGUI button that switches between the RenderBufferControl mode and normal rendering,
 * showing or hiding the render plane group along with it.
 */
using UnityEngine;

public class RenderModeToggle : BaseObject
{
    public RenderBufferControl controller;
    public GameObject renderPlaneGroup;

    void OnGUI()
    {
		// The button is 200 by 50 pixels, placed 75 pixels above the bottom edge, and its label
		// names the mode that a press switches to.
		if (GUI.Button(new Rect(25,Screen.height - 75,200,50), controller.enabled ? "Switch to Normal" : "Switch to RenderTexture"))
        {
			// Toggle our enabled state
			if (controller.enabled)
			{
				controller.enabled = false;
				renderPlaneGroup.SetActive(false);
			} else {
				controller.enabled = true;
				renderPlaneGroup.SetActive(true);
			}
        }
    }
}
