// Stand-in for the payment SDK's result objects (QuaviNex Product, ProductList, Balance, RefundBalance, Ticket, Transaction, TransactionHistory, Xuid, AgeVerification, PurchaseAlert, PurchaseAlertSetting, ErrorLevelType, ErrorLocationType): each reads its values from the JSON reply it is made from.
using System.Collections;
using System.Collections.Generic;
using GGLVendor;

namespace QuaviNex
{
    /// <summary>Level of a PaymentError: Warning errors have a message for the player.</summary>
    public enum ErrorLevelType
    {
        None = 0,
        Warning = 1,
        Error = 2,
    }

    /// <summary>Where a PaymentError happened.</summary>
    public enum ErrorLocationType
    {
        Client = 0,
        Server = 1,
        Store = 2,
    }

    public class Product : PluginObjectBase
    {
        public Product()
        {
        }

        public Product(string json) : base(json)
        {
        }

        public string getProductId() { return optString("product_id", string.Empty); }
        public string getName() { return optString("name", string.Empty); }
        public string getDescription() { return optString("description", string.Empty); }
        public string getFormattedPrice() { return optString("formatted_price", string.Empty); }
        public int getProductType() { return optInt("product_type", 0); }
        public int getCampaignMode() { return optInt("campaign_mode", 0); }
        public int getConsumable() { return optInt("consumable", 0); }
        public int getLimitedCount() { return optInt("limited_count", 0); }
        public int getPriority() { return optInt("priority", 0); }
        public string getAmenityLabel() { return optString("amenity_label", string.Empty); }
        public string getStartDatetime() { return optString("start_datetime", string.Empty); }
        public string getEndDatetime() { return optString("end_datetime", string.Empty); }
        public string getLimitedDatetime() { return optString("limited_datetime", string.Empty); }
        public int getCharge() { return optInt("amount_charge", 0); }
        public int getFree() { return optInt("amount_free", 0); }
        public int getTotal() { return getCharge() + getFree(); }
    }

    /// <summary>The store's product list: {"products": [ {...}, ... ]}.</summary>
    public class ProductList : PluginObjectBase
    {
        private readonly List<Product> mProducts = new List<Product>();

        public ProductList()
        {
        }

        public ProductList(string json) : base(json)
        {
            ArrayList list = opt("products") as ArrayList;
            if (list != null)
            {
                foreach (object item in list)
                {
                    mProducts.Add(new Product(MiniJSON.JsonEncode(item)));
                }
            }
        }

        public int getProductCount() { return mProducts.Count; }

        public Product getProduct(int index) { return mProducts[index]; }
    }

    /// <summary>Paid, free and total gem balance, as the store reports them.</summary>
    public class Balance : PluginObjectBase
    {
        public Balance()
        {
        }

        public Balance(string json) : base(json)
        {
        }

        public int getCharge() { return optInt("balance_charge_gem", 0); }
        public int getFree() { return optInt("balance_free_gem", 0); }
        public int getTotal() { return optInt("balance_total_gem", getCharge() + getFree()); }
    }

    public class RefundBalance : PluginObjectBase
    {
        public RefundBalance()
        {
        }

        public RefundBalance(string json) : base(json)
        {
        }

        public int getRefundAmount() { return optInt("refund_amount", 0); }
    }

    /// <summary>Status of a ticket product the user holds.</summary>
    public class Ticket : PluginObjectBase
    {
        public Ticket()
        {
        }

        public Ticket(string json) : base(json)
        {
        }

        public string AmenityLabel { get { return optString("amenity_label", string.Empty); } }
    }

    /// <summary>One line of the coin history.</summary>
    public class Transaction : PluginObjectBase
    {
        public Transaction()
        {
        }

        public Transaction(string json) : base(json)
        {
        }

        public string getDate() { return optString("date", string.Empty); }
        public string getReason() { return optString("reason", string.Empty); }
        public int getType() { return optInt("type", 0); }
        public int getCharge() { return optInt("amount_charge", 0); }
        public int getFree() { return optInt("amount_free", 0); }
    }

    /// <summary>A page of the coin history: {"transactions": [...], "has_next": bool}.</summary>
    public class TransactionHistory : PluginObjectBase
    {
        private readonly Transaction[] mTransactions;

        public TransactionHistory()
        {
            mTransactions = new Transaction[0];
        }

        public TransactionHistory(string json) : base(json)
        {
            ArrayList list = opt("transactions") as ArrayList;
            var transactions = new List<Transaction>();
            if (list != null)
            {
                foreach (object item in list)
                {
                    transactions.Add(new Transaction(MiniJSON.JsonEncode(item)));
                }
            }
            mTransactions = transactions.ToArray();
        }

        public Transaction[] getTransactions() { return mTransactions; }

        public bool hasMore() { return optBool("has_next", false); }
    }

    /// <summary>The store account's user id.</summary>
    public class Xuid : PluginObjectBase
    {
        public Xuid()
        {
        }

        public Xuid(string json) : base(json)
        {
        }

        public string getXuid() { return optString("x_uid", string.Empty); }
    }

    /// <summary>The registered age group: 0 is not registered yet.</summary>
    public class AgeVerification : PluginObjectBase
    {
        public AgeVerification()
        {
        }

        public AgeVerification(string json) : base(json)
        {
        }

        public int getGroup() { return optInt("age_group", 0); }
        public string getBirthday() { return optString("birthday", string.Empty); }
        public int getLimit() { return optInt("limit", 0); }
    }

    /// <summary>Whether the store asks to warn before a purchase.</summary>
    public class PurchaseAlert : PluginObjectBase
    {
        public PurchaseAlert(string json) : base(json)
        {
        }

        public bool AlertPurchase { get { return optBool("alert_purchase", false); } }
        public bool DisplayAlert { get { return optBool("display_alert", false); } }
    }

    /// <summary>The user's purchase alert: on or off, and the amount it starts at.</summary>
    public class PurchaseAlertSetting
    {
        public PurchaseAlertSetting(bool alertPurchase, double thresholdAmount)
        {
            AlertPurchase = alertPurchase;
            ThresholdAmount = thresholdAmount;
        }

        public bool AlertPurchase { get; private set; }
        public double ThresholdAmount { get; private set; }
    }
}

namespace QuaviNex.KeywordFilter
{
    /// <summary>Answer of the keyword filter.</summary>
    public enum Result
    {
        OK,
        BLACK,
        GRAY,
        ERROR,
    }
}
