/*
 * Finds provider classes by reflection and creates one new instance of each on every call.
 */
namespace GarraRen
{
	using System.Linq;
	using System.Reflection;

	public class ProviderRepository
	{
		public Provider[] GetAvailableProviders()
		{
			var types = GetType().Assembly.GetTypes().Where(type => type.IsDefined(typeof(ProviderAttribute), false));
			// Each marked type needs a parameterless constructor and must be a Provider, or
			// ToArray throws.
			var providers = types.Select(type => (Provider)System.Activator.CreateInstance(type));
			return providers.ToArray();
		}
	}
}
