// Stand-in for the app store's billing: no store is here, so every purchase answers unpaid. Only a
// test's own call may set paidForTest.
using System;

namespace Billing
{
    public static class Store
    {
        public static bool paidForTest;

        public static void Purchase(string productId, Action<bool> done)
        {
            if (!paidForTest)
            {
                Console.WriteLine("Store: no store is here; " + productId + " was not bought");
            }
            done(paidForTest);
        }
    }
}
