enum PageLayout
{
}
