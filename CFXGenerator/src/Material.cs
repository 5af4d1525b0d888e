namespace CFXGenerator
{
    /// <summary>
    /// Implicit values 0 to 3; reordering changes any stored integers.
    /// </summary>
    public enum Material {StainlessSteel_S, CarbonSteel_C, Monel_M, Copper_O};
}
