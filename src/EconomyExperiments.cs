/*
 * On Awakened, reads the player's economy variant from cloud player data, assigns and saves one if
 * none is stored, and exposes the result through the static Variant. A random pick from a weighted
 * list is used when the remote flag is on; otherwise V1 is used.
 */
using UnityEngine;

public class EconomyExperiments : Singleton<EconomyExperiments>
{
    private EconomyVariant variant;
    private PlayerDataFacade playerData;

    protected override void Awakened()
    {
        // Must be set before LoadVariant, which both reads and writes playerData.
        playerData = StoredData.CloudData;

        Instance.variant = LoadVariant();
    }

    private EconomyVariant LoadVariant()
    {
        // None is both the starting value and the result when reading the stored value throws.
        EconomyVariant variant = EconomyVariant.None;

        try
        {
            // return value: int value of assigned variant of economy
            variant = (EconomyVariant)playerData.EconomyExperimentVariant;
        }
        catch
        {
            Debug.LogError("Economy experiment variant variable parsing failed!");
            variant = EconomyVariant.None;
        }

        // if variant = null, then - not yet assigned
        if (variant == EconomyVariant.None)
        {
            // if current variable of game economy randomization enabled - randomize it and assign it
            if (RV.RV.EconomyExperimentEnabled)
            {
                // The chosen variant is written back so later loads find it and skip assignment.
                playerData.EconomyExperimentVariant = System.Convert.ToInt32(ChooseEconomyExperimentVariant());
            }
            // if randomization disabled - assign base "V1"
            else
            {
                playerData.EconomyExperimentVariant = System.Convert.ToInt32(EconomyVariant.V1);
            }

            // Read back from the stored value, so the result matches what was saved.
            variant = (EconomyVariant)playerData.EconomyExperimentVariant;
        }

        return variant;
    }

    private EconomyVariant ChooseEconomyExperimentVariant()
    {
        EconomyVariant variant = EconomyVariant.None;

        try
        {
            string experimentVariantsString = "V1-25;V2-25;V3-25;V4-25";

            // Entries split at ';' and each splits at '-' into a variant and an int weight, here
            // V1 to V4 at 25 each.
            variant = experimentVariantsString.SplitToObjectWithProbabilities<EconomyVariant, int>(';', '-').RandomWithProbability();
        }
        catch
        {
            Debug.LogError("Economy experiment IsOn variable parsing failed!");
            // On failure None is returned, which LoadVariant stores, so the next load finds None
            // and assigns again.
            variant = EconomyVariant.None;
        }

        return variant;
    }

    public static EconomyVariant Variant { get { return Instance.variant; } }
}
