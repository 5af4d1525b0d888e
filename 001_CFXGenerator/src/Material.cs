namespace CFXGenerator
{
    /// <summary>
    /// Implicit values 0, 1, 2; reordering changes any stored integers.
    /// </summary>
    public enum Material {StainlessSteel_S, CarbonSteel_C, Monel_M};
}
