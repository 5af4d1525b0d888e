/*
 * Temperature unit choice, where Celsius is 0 and Fahrenheit is 1.
 */
namespace CFXGenerator
{
    public enum TemperatureUnit {Celsius_C, Fahrenheit_F};
}
