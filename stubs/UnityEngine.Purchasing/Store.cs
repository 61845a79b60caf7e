// Stand-in for the app store's billing: every purchase answers unpaid. Only a test's own call to
// AnswersPaid makes it answer paid.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        public static bool AnswersPaid { get; set; }

        public static void Purchase(string productId, Action<bool> onResult)
        {
            Console.WriteLine("Store: " + productId + (AnswersPaid ? " paid" : " not paid"));
            onResult(AnswersPaid);
        }
    }
}
