/// <summary>
/// The account channel a player signed in through; GamePL.AccountType is zw when no channel SDK is
/// present, and its string form keys the pay-callback and dynamic URL maps.
/// </summary>
public enum AccountType
{
    zw,
    gh,
    ilb,
    kt,
}
