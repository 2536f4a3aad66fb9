/*
 * Contract for a layer that draws through OnGUI and has a Save call.
 */
using UnityEngine;

public interface GuiLayer {
	void OnGUI();

	void Save();
}
