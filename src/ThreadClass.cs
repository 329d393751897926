/*
 * Base class for IRQThread, defining only an empty parameterless constructor.
 */
namespace WDMSample
{
    class ThreadClass
    {
        public ThreadClass()
        {
        }
    }
}
