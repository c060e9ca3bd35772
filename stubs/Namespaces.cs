// Stand-ins for namespaces that the game's files only import (a tweening library, image effects,
// Unity Ads, the Facebook SDK). An empty type makes each namespace visible to the game's assembly.
namespace DG.Tweening { static class Imported { } }
namespace UnityStandardAssets.ImageEffects { static class Imported { } }
namespace UnityEngine.Advertisements { static class Imported { } }
namespace Facebook.Unity { static class Imported { } }
