/*
 * Tracks whether a pointer is held down on this UI button, so other code can poll the Pressed
 * flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonWithPressedState : Button {

	private bool pressed = false;

	/// <summary>
	/// Check pressed state
	/// </summary>
	public bool Pressed { 
		get { return pressed; }
	}

	public override void OnPointerDown(PointerEventData eventData) {
		// The base handler runs first, so the button's normal press handling happens before the
		// flag changes.
		base.OnPointerDown(eventData);
		pressed = true;
	}

	public override void OnPointerUp(PointerEventData eventData) {
		base.OnPointerUp(eventData);
		pressed = false;
	}

}
