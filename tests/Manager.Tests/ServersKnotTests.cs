namespace Manager.Tests
{
}
