/// <summary>
/// GameplayFive names this namespace in a using directive; nothing from it is used.
/// </summary>
namespace UIAddons
{
}
