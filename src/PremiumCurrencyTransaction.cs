/*
 * Stores a premium currency transaction as a GUID and an amount that are saved to and loaded from
 * cloud data under fixed keys.
 */
using SimpleJSON;

public class PremiumCurrencyTransaction : PlayerDataSerializable {

    const string GUID_KEY = "GUID_KEY";
    const string AMOUNT_KEY = "AMOUNT_KEY";
    
    string guid;
    public string Guid {
        get => guid;
        set {
            guid = value;
            // Each property setter reports its change under the same key that the cloud save and
            // load use.
            OnDataChanged(GUID_KEY, guid);
        }
    }
    
    int amount;
    public int Amount {
        get => amount;
        set {
            amount = value;
            OnDataChanged(AMOUNT_KEY, amount);
        }
    }

    public PremiumCurrencyTransaction() {
    }

    public PremiumCurrencyTransaction(JSONNode node, string key) : base(node, key) {
    }
    
    /// <summary>
    /// A new transaction starts with an empty GUID and zero amount.
    /// </summary>
    protected override void InitWithDefaults() {
        guid = string.Empty;
        amount = 0;
    }

    protected override void GetDataToCloud() {
        AddToContainer(GUID_KEY, guid);
        AddToContainer(AMOUNT_KEY, amount);
    }

    /// <summary>
    /// Fields are set directly, not through the properties, so loading does not call OnDataChanged;
    /// a missing key falls back to the current field value.
    /// </summary>
    protected override void ReadCloudData() {
        guid = Get<string>(GUID_KEY, guid);
        amount = Get<int>(AMOUNT_KEY, amount);
    }
}
