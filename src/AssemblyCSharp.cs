// The namespace UpgradeAndSell.cs and WaveController.cs import; nothing in it is used.
namespace AssemblyCSharp
{
}
