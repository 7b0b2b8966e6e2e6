// Stand-in for the Facebook SDK's Facebook.MiniJSON namespace, which inviteobj imports and never
// calls: the SDK and its sign-in are not rebuilt here.
namespace Facebook.MiniJSON
{
    public static class Json { }
}
