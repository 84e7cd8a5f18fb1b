// Stand-in for the store's billing: every purchase is answered unpaid and unlocks nothing.
public class BillingManager {
    public enum Products { SKU_ADMOB }

    public static BillingManager Instance = new BillingManager();

    public void Purchase(Products product) {
        System.Console.WriteLine("Purchase " + product + ": not paid, nothing unlocked");
    }
}
