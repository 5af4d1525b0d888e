/*
 * Viscosity unit choice, where centipoise is 0 and pounds mass per foot second is 1.
 */
namespace CFXGenerator
{
    public enum ViscosityUnit {Centipoise_Y, PoundsMassPerFootSecond_Z};
}
