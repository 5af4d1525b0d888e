namespace Dynacom
{
}
