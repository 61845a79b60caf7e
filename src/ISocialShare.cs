/*
 * Contract for sharing a message with a Texture2D image to a chosen ShareTarget.
 */
using UnityEngine;

public interface ISocialShare
{
	void ShareMedia(ShareTarget target, string message, Texture2D texture);
}
