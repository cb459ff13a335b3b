// Namespaces that the scripts name in their using lines; they hold no type that the scripts use.
namespace ST { }
namespace ST_Debug { }
namespace CustomLogic { }
namespace JJUtil { }
namespace MELRERO { }
