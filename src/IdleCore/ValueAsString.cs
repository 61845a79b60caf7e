// ReSharper disable once CheckNamespace
namespace IdleCore
{
    // Класс передаваемый в редактор нужен для отображения в случае ошибки расчётов
    public class ValueAsString
    {
        /// <summary>
        /// Keeps the calculated figure as text so a broken calculation can still be shown in the
        /// editor.
        /// </summary>
        public string value; //display
        public int exponent; //for logic
        public string suffix; //attention only for display technical name
        public string fullName; //for displau full name
    }
}
