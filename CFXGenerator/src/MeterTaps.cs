/*
 * Two meter tap kinds, flange or pipe, with implicit values 0 and 1.
 */
namespace CFXGenerator
{
    public enum MeterTaps {Flange_F, Pipe_P};
}
