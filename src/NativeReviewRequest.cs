/*
 * Calls the native requestReview binding only on iOS mobile builds outside the editor; elsewhere
 * RequestReview returns without doing anything.
 */
using System.Runtime.InteropServices;

public class NativeReviewRequest {

    [DllImport("__Internal")]
    private static extern void requestReview();

    public static void RequestReview() {

        if (!PlatformRecognition.IsIOSMobile || PlatformRecognition.IsEditor) {
            return;
        }
        
        requestReview();
    }
}
