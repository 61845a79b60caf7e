/// <summary>
/// Groups string constants for button labels and scene names with helpers that build database name
/// suffixes, namely "_World" plus the world ID, and "_v" plus an economy variant number.
/// </summary>
public class Names{
	public class Buttons{
		public const string UPGRADE = "UPGRADE";
		public const string BUY = "BUY";
	}

	public class Scenes{

		public const string GDPR_SCENE = "GDPR";
		public const string GAME_SCENE = "GameScene";
		public const string DIRECTOR_SCENE = "DirectorScene";
		public const string LIGHTS_SCENE = "LightsScene";
	}

    public class DBSuffix {

        public static string GetWorldDBSuffix(int worldID)
        {
            return "_World" + worldID.ToString();
        }

        public static string GetEconomyExperimentVariantDBSuffix(int economyVariant = 1, bool dbInit = false)
        {
            if (dbInit == false)
            {
                // Casting an int to EconomyVariant and back leaves it unchanged, so a variant of 2
                // gives "_v2" in both branches.
                return "_v" + ((int)(EconomyVariant)economyVariant).ToString();
            }
            else
                return "_v" + economyVariant.ToString();
        }
    }
}
