// Stand-in for the analytics library: the scripts import its namespace and call nothing of it. A
// namespace exists in C# only through a type, hence the one internal class.
namespace UMGameAnalyticsLibForAndroid
{
	internal class Namespace { }
}
