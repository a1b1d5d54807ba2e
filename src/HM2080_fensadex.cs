internal class HM2080_fensadex : HZ2080_fensadex
{
}
