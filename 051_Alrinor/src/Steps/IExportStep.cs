/*
 * Contract for an export step: one Begin call, with no arguments, that starts the step.
 */
namespace Steps
{
    internal interface IExportStep
    {
        void Begin();
    }
}
