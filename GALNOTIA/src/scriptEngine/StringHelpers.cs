/*
 * Hashes a string by XOR-then-multiply over each UTF-16 char, wrapping modulo 2^32; null yields 0.
 */
namespace GALNOTIA.scriptEngine {
	static class StringHelpers {
		public static uint ComputeStringHash(string s) {
			if (s == null)
				return 0;
			uint hash = 2166136261;
			// unchecked keeps the multiply wrapping instead of throwing OverflowException when
			// checked arithmetic is enabled.
			unchecked {
				for (int i = 0; i < s.Length; ++i)
					hash = (hash ^ (uint)s[i]) * 16777619U;
			}
			return hash;
		}
	}
}
