namespace HLBAssistant.BusinessLogic.StateMachine
{
    /// <summary>
    /// Die verschiedenen Aktionen bei der Vorbereitung von ShowForm
    /// </summary>
    enum Pre_ShowForm_Action
    {
        /// <summary>
        /// The values start at 1, so the default value 0 matches no action.
        /// </summary>
        Show = 1,
        Next,
        Close
    }
}
