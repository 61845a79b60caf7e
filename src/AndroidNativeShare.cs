/*
 * Shares an image through an Android share builder chosen by target, adds the message text where
 * that builder takes it, and calls onShareEnd once the user returns to the app. Facebook and
 * Instagram get only the picture. Twitter, WhatsApp and any other target also get the message
 * text. Email also gets a fixed subject.
 */
using SA.Android.Social;
using System;
using UnityEngine;

public class AndroidNativeShare : MonoBehaviour, INativeShare
{
    public void ShareMedia(ShareTarget shareTarget, string shareMessage, Texture2D sharePicture, Action onShareEnd)
    {
        AN_SocialImageShareBuilders shareBuilder = null;
        switch (shareTarget)
        {
            case ShareTarget.Facebook:
                shareBuilder = new AN_FacebookSharing();
                break;
            case ShareTarget.Instagram:
                shareBuilder = new AN_InstagramSharing();
                break;
            case ShareTarget.Twitter:
                shareBuilder = new AN_TwitterSharing();
                ((AN_TwitterSharing)shareBuilder).SetText(shareMessage);
                break;
            case ShareTarget.WhatsApp:
                shareBuilder = new AN_WhatsappSharing();
                ((AN_WhatsappSharing)shareBuilder).SetText(shareMessage);
                break;
            case ShareTarget.Email:
                shareBuilder = new AN_EmailComposer();
                ((AN_EmailComposer)shareBuilder).SetSubject("April Coloring");
                ((AN_EmailComposer)shareBuilder).SetText(shareMessage);
                break;
            default:
                shareBuilder = new AN_ShareComposer();
                ((AN_ShareComposer)shareBuilder).SetText(shareMessage);
                break;
        }

        // Added after the switch, so every target receives the picture.
        shareBuilder.AddImage(sharePicture);
        // The callback runs when the sharing flow finishes, and onShareEnd may be null.
        shareBuilder.Share(() =>
        {
            CommonMethods.Log("Sharing flow is finished, User has returned to the app!");
            onShareEnd?.Invoke();
        });
    }
}
