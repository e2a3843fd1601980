/*
 * Stacks floating text messages: each new one is placed at this object's position plus y. Every
 * message still listed is moved by AddY of 1.5 times the new message's height, for example 60 for
 * a height of 40.
 */
using System.Collections.Generic;
using UnityEngine;

public class Message : GameBehaviour {
	[SerializeField]
	private FlowMessage flowMessageTemplate;
	private List<FlowMessage> messages = new List<FlowMessage>();
	
	public void ShowMessage(string text, float y = 0) {
		FlowMessage flowMessage = FlowMessage.GetInstance<FlowMessage>(this.flowMessageTemplate);
		flowMessage.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + y, flowMessage.transform.position.z);
		flowMessage.Text = text;
		flowMessage.FontSize = 45;
		flowMessage.Icon = null;
		flowMessage.IconScale = 1;
		flowMessage.Color = Color.white;
		flowMessage.StrokeColor = Color.black;
		foreach (var message in this.messages) {
			message.AddY(flowMessage.Height * 1.5f);
		}
		
		// The unlink callback drops a message from the list, so later messages stop moving it.
		flowMessage.UnlinkAction = this.UnlinkMessage;
		this.messages.Add(flowMessage);
	}

	private void UnlinkMessage(FlowMessage message) {
		this.messages.Remove(message);
	}
}
