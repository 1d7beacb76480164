/*
 * Parses a base-36 numeral into a BigInteger, case-insensitively and ignoring surrounding
 * whitespace, so length never overflows.
 */
using System;
using System.Linq;
using System.Numerics;

namespace ZaltaVan.Core.Native {
    public static class Base36
    {
        public static BigInteger FromBase36(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                throw new ArgumentException("Input is null or empty");

            input = input.Trim().ToUpperInvariant();

            return input.Aggregate(
                BigInteger.Zero,
                (current, c) =>
                {
                    int value = c switch
                    {
                        >= '0' and <= '9' => c - '0',
                        >= 'A' and <= 'Z' => c - 'A' + 10,
                        _ => throw new ArgumentException($"Invalid base36 character: {c}")
                    };

                    // Horner step: "1z" gives 0*36+1=1, then 1*36+35=71; an inner space throws.
                    return current * 36 + value;
                });
        }
    }
}
