/*
 * Chooses where a setting's text comes from and turns that text into typed values. GetValue wraps
 * the remote config value together with its default only when RVPlugin is initialized and a remote
 * config is available. Otherwise it wraps the default alone, and it logs an error if the plugin is
 * not yet initialized. RVData keeps both strings and parses them again on every conversion: it
 * tries the value first, then the default, and ends at false or 0 when both fail, logging each
 * failure.
 */
using System.Globalization;

namespace RV {
    // remote value access helper
    public class RVAccess {
        
        /// <summary>
        /// Gets a correspondent value from remote config (or default local value, if something went wrong).
        /// </summary>
        /// <param name="key"> Key of value in RemoteConfig (must be like in RV and declared in RemoteConfig).</param>
        /// <param name="defaultValue"> Default value used if remote value is not present or failed. </param>
        /// <returns> RVData implictly casted to correspondet type. </returns>
        public static RVData GetValue(string key, string defaultValue) {
	        // A read before initialization does not throw: it logs an error and returns the
	        // default.
	        if (Singleton<RVPlugin>.Instance.IsInitialized) {
		        if (Singleton<RVPlugin>.Instance.IsAnyRemoteConfigAvailable) {
			        // A null or empty result here is replaced by defaultValue inside the RVData
			        // constructor.
			        string value = RVConfig.GetValue(key);
			        return new RVData(value, defaultValue);
		        }
		        return new RVData(defaultValue);
	        }
	        UnityEngine.Debug.LogError("RVAccess. Value reading before RV initialized. Fix request order!");
	        return new RVData(defaultValue);
        }
    }
    
    /// <summary>
    /// Class containing data from RemoteConfig as given type (implicity casted).
    /// </summary>
    public class RVData {

        /// <summary>
        /// The fallback text that each conversion parses when stringValue fails to parse.
        /// </summary>
        private string defaultValue;

        private string stringValue;
        private bool boolValue;
        private long longValue;
        private double doubleValue;

        private int intValue;
        private float floatValue;

        /// <summary>
        /// Value and default are the same text, so if parsing fails the retry uses the same string
        /// and the result ends at false or 0.
        /// </summary>
        public RVData(string defaultValue) {
            if (string.IsNullOrEmpty(defaultValue)) {
                defaultValue = string.Empty;
                UnityEngine.Debug.LogError("RVData. Default value is empty or null!");
            }
            // implicity cast
            stringValue = defaultValue;
            this.defaultValue = defaultValue;
        }
        
        public RVData(string stringValue, string defaultValue) {
            
            // This substitution runs before defaultValue is normalized below, so when the default
            // is null, stringValue stays null.
            if (string.IsNullOrEmpty(stringValue)) {
                stringValue = defaultValue;
                UnityEngine.Debug.LogError("RVData. Value is empty or null!");
            }

            if (string.IsNullOrEmpty(defaultValue)) {
                defaultValue = string.Empty;
                UnityEngine.Debug.LogError("RVData. Default value is empty or null!");
            }
            
            // implicity cast
            this.stringValue = stringValue;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Returns the stored text without parsing, so it can differ from what the numeric or bool
        /// conversions would produce.
        /// </summary>
        public static implicit operator string(RVData d) {
            return d.stringValue;
        }
        
        public static implicit operator bool(RVData d) {
            return d.ToBoolean();
        }
        
        public static implicit operator long(RVData d) {
            return d.ToLong();
        }
        
        public static implicit operator double(RVData d) {
            return d.ToDouble();
        }
        
        public static implicit operator int(RVData d) {
            return d.ToInt();
        }
        
        public static implicit operator float(RVData d) {
            return d.ToFloat();
        }

        /// <summary>
        /// Tries the value, then the default, then returns false. For example, value "yes" with
        /// default "true" logs one error and returns true.
        /// </summary>
        private bool ToBoolean() {
            bool tmp = false;
            try {
                tmp = System.Convert.ToBoolean(stringValue);
            } 
            catch {
                UnityEngine.Debug.LogError("RVData. Parsing value: " + stringValue + " to boolean failed!");
                try {
                    tmp = System.Convert.ToBoolean(defaultValue);
                }
                catch {
                    UnityEngine.Debug.LogError("RVData. Parsing default value: " + defaultValue + " to boolean failed!");
                }
            }
            return tmp;
        }

        /// <summary>
        /// Parses with Convert.ToInt64, which rejects fractional text: "12.5" logs an error and
        /// falls back to the default.
        /// </summary>
        private long ToLong() {
            long tmp = 0;
            try {
                tmp = System.Convert.ToInt64(stringValue);
            }
            catch {
                UnityEngine.Debug.LogError("RVData. Parsing value: " + stringValue + " to long failed!");
                try {
                    tmp = System.Convert.ToInt64(defaultValue);
                }
                catch {
                    UnityEngine.Debug.LogError("RVData. Parsing default value: " + defaultValue + " to long failed!");
                }
            }
            return tmp;
        }

        /// <summary>
        /// Uses the invariant culture, so "0.5" parses the same on devices whose locale uses a
        /// comma as the decimal separator.
        /// </summary>
        private double ToDouble() {
            double tmp = 0;
            try {
                tmp = System.Convert.ToDouble(stringValue, CultureInfo.InvariantCulture);
            }
            catch {
                UnityEngine.Debug.LogError("RVData. Parsing value: " + stringValue + " to double failed!");
                try {
                    tmp = System.Convert.ToDouble(defaultValue, CultureInfo.InvariantCulture);
                }
                catch {
                    UnityEngine.Debug.LogError("RVData. Parsing default value: " + defaultValue + " to double failed!");
                }
            }
            return tmp;
        }
        
        /// <summary>
        /// Narrows the long without a range check. In the default unchecked context, 3000000000
        /// becomes -1294967296.
        /// </summary>
        private int ToInt() {
            return (int) ToLong();
        }
        
        /// <summary>
        /// Narrowing to float keeps only about seven significant digits of the parsed double.
        /// </summary>
        private float ToFloat() {
            return (float) ToDouble();
        }

    }
}
