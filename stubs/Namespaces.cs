// Namespaces the game's scripts import but take no type from: the ES2 extension, the mobile helpers, the anti-cheat
// add-ons and the Facebook SDK's JSON helper. Each holds one internal marker type, since a namespace with no type
// is not in the build's output and an import of it would not compile.
namespace es2_extension { static class Imported { } }
namespace common_mobile { static class Imported { } }
namespace FreakyFramework { static class Imported { } }
namespace AntiCheat_Shift { static class Imported { } }
namespace AntiCheat_RespawnInstanceKeeper { static class Imported { } }
namespace AntiCheat_Additions { static class Imported { } }
namespace Facebook.MiniJSON { static class Imported { } }
