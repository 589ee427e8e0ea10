// Stand-in for the Unity Ads package: src/yooeffect.cs names its namespace and calls nothing in it.
namespace UnityEngine.Advertisements {
}
