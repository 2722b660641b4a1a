/*
 * Marks a class, at most once, so ProviderRepository will create it as a provider.
 */
namespace GarraRen
{
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
	sealed class ProviderAttribute : System.Attribute
	{
	}
}
