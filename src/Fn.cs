/*
 * Tells numeric results from text ones: "12.5" parses as an invariant-culture decimal, while
 * "positive" or "<0.1" does not.
 */
using System.Globalization;

namespace Common
{
    public static class Fn
    {
        // 숫자 결과인지 (문자 결과: "positive", "<0.1")
        public static bool IsNumeric(string rsValue)
        {
            decimal dValue;
            return decimal.TryParse(rsValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
        }
    }
}
