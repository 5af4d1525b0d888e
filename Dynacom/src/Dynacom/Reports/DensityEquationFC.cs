namespace Dynacom.Reports
{
    /// <summary>
    /// DENS_EQ_TYPE codes the CFX export tells apart. The program names no code for these two
    /// equations (its screens use 1 AGA8 gross 1, 2 gross 2, 3 detail, 5 saturated steam, and 0
    /// and 4 unnamed), so they lie past those: every code the program knows exports as AGA-8.
    /// </summary>
    public enum DensityEquationFC
    {
        KJARSTAD_1993 = 6,
        SGERG_1988 = 7
    }
}
