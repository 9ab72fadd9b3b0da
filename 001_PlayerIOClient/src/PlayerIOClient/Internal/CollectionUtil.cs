using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal
{
    internal static class CollectionUtil
    {
        public static List<TOut> ConvertAll<TIn, TOut>(TIn[] items, Converter<TIn, TOut> converter)
        {
            List<TOut> result = new List<TOut>(items == null ? 0 : items.Length);
            if (items != null)
                foreach (TIn item in items) result.Add(converter(item));
            return result;
        }

        public static TOut[] ConvertToArray<TIn, TOut>(List<TIn> items, Converter<TIn, TOut> converter)
        {
            return items == null ? new TOut[0] : items.ConvertAll(converter).ToArray();
        }
    }
}
