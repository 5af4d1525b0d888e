/*
 * Named operation states; EDOP_IDLE, listed first, is the zero default.
 */
namespace Tools
{
    public enum OperationMode
    {
        EDOP_IDLE,
        EDOP_WRITE,
        EDOP_OK,
        EDOP_FAIL,
        EDOP_INVALID_SECTOR
    }




}
