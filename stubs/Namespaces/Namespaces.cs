// Stand-in for outside namespaces the program only imports (`using`) and never uses (below).
// A namespace exists in a referenced assembly only through a type, hence one internal marker each.
namespace SrsSecurity { internal static class NamespaceMarker { } }
namespace BELMEVELMapi { internal static class NamespaceMarker { } }
namespace SCHEDULER { internal static class NamespaceMarker { } }
namespace sysproreportingservices { internal static class NamespaceMarker { } }
namespace TrialBalanceApplication { internal static class NamespaceMarker { } }
namespace BELMEVELReportingInstance.ControlUtility { internal static class NamespaceMarker { } }
