// Stand-in for the Firebase Analytics backend: it prints each event it receives.
using System;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string name;
        internal readonly string value;

        /// <summary>
        /// String values only; Firebase's Parameter also takes long and double ones.
        /// </summary>
        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Console.WriteLine("Analytics event: " + name + " (" + string.Join(", ", parameters.Select(p => p.name + ": " + p.value)) + ")");
        }
    }
}
