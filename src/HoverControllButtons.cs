/*
 * UI button handlers: jump, write value into the controller's ctrl slot id, or clear that slot.
 */
using UnityEngine;

public class HoverControllButtons : MonoBehaviour {
	public HoverController hovercar;
	public int value;
	public int id;
	public void Jump()
	{
		hovercar.jump();
	}
	
	public void on()
	{
		hovercar.ctrl[id] = value;
	}
	public void off()
	{
		hovercar.ctrl[id] = 0;
	}
}
