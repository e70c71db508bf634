/*
 * Declares whether an option takes no value, an optional one or a required one, and a two-argument
 * callback delegate for key and value.
 */
using System.Security.Permissions;

namespace Mono.Options {
	public enum OptionValueType {
		None,
		Optional,
		Required,
	}

	public delegate void OptionAction<TKey, TValue>(TKey key, TValue value);
}
