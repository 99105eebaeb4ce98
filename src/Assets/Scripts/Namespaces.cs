// The project's namespaces that files name in `using` lines while nothing in them is used yet.
namespace BigInt { internal class Placeholder { } }
namespace Xml { internal class Placeholder { } }
namespace GoldFishSetting { internal class Placeholder { } }
namespace CrossPlayData { internal class Placeholder { } }
namespace CrossUserData { internal class Placeholder { } }
namespace CrossUserData.Extenstions { internal class Placeholder { } }
namespace CrossBillingData { internal class Placeholder { } }
