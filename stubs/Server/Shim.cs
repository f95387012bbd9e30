// Stand-in for the engine and framework namespaces that src/SecretCode.cs and src/Garrimex/BinaryBuilder.cs name in
// their using lines; those files use nothing from them.
namespace UnityEngine { }
namespace Garrimex { }
