/*
 * Named status codes; ERROR comes first, so it is the zero default.
 */
namespace Tools
{
    public enum status
    {
        ERROR,
        ABORT,
        SUCCESS,
        MESSAGE,
        INCREASE,
        START_TIME,
        END_TIME,
        ENABLE_CANCEL,
        DISABLE_CANCEL,
        SECURITY_FORM
    }

}
