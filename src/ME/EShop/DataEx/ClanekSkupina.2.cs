namespace ME.EShop.DataEx
{
    partial class ClanekSkupina
    {
    }
}
