/*
 * Native share contract with an optional end callback, and the ShareTarget destinations it
 * accepts.
 */
using System;
using UnityEngine;

public interface INativeShare
{
	void ShareMedia(ShareTarget shareTarget, string shareMessage, Texture2D sharePicture, Action onShareEnd = null);
}
public enum ShareTarget
{
	Facebook,
	Instagram,
	Twitter,
	Other,
	WhatsApp,
	Email
}
