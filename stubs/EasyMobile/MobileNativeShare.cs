// Stand-in for EasyMobile's native share sheet: prints what would be shared and records it in Shared instead of opening the OS share dialog.
using System.Collections.Generic;

namespace EasyMobile
{
    public static class MobileNativeShare
    {
        /// <summary>Everything shared so far, in order.</summary>
        public static readonly List<(string ImagePath, string Message, string Subject)> Shared =
            new List<(string ImagePath, string Message, string Subject)>();

        public static void ShareImage(string imagePath, string message, string subject = "")
        {
            UnityEngine.Engine.Print("[Share] image " + imagePath + " message " + message + " subject " + subject);
            Shared.Add((imagePath, message, subject));
        }
    }
}
