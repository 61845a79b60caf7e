// Stand-ins for the SA native plugins: the Android share sheet, which shows what it shares and
// returns to the app at once, and the result types of the iOS calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Foundation.Templates
{
    public class SA_Error
    {
        public int Code { get; }
        public string FullMessage { get; }
    }

    public class SA_Result
    {
        public bool IsSucceeded { get; }
        public SA_Error Error { get; }
    }
}

namespace SA.Android.Social
{
    public abstract class AN_SocialImageShareBuilders
    {
        private readonly List<Texture2D> images = new List<Texture2D>();
        protected readonly List<string> details = new List<string>();

        public void AddImage(Texture2D image)
        {
            images.Add(image);
        }

        /// <summary>Opens the share sheet; the callback runs when the user is back in the app.</summary>
        public void Share(Action callback)
        {
            details.Add("images: " + images.Count);
            Console.WriteLine("Share sheet: " + GetType().Name + " (" + string.Join(", ", details) + ")");
            callback?.Invoke();
        }
    }

    public class AN_FacebookSharing : AN_SocialImageShareBuilders
    {
    }

    public class AN_InstagramSharing : AN_SocialImageShareBuilders
    {
    }

    public abstract class AN_TextShareBuilder : AN_SocialImageShareBuilders
    {
        public void SetText(string text)
        {
            details.Add("text: " + text);
        }
    }

    public class AN_TwitterSharing : AN_TextShareBuilder
    {
    }

    public class AN_WhatsappSharing : AN_TextShareBuilder
    {
    }

    public class AN_ShareComposer : AN_TextShareBuilder
    {
    }

    public class AN_EmailComposer : AN_TextShareBuilder
    {
        public void SetSubject(string subject)
        {
            details.Add("subject: " + subject);
        }
    }
}
