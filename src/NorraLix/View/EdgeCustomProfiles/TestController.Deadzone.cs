namespace NorraLix.View.EdgeCustomProfiles
{
    public sealed partial class TestController
    {
        /// <summary>
        /// The unit shown after a stick deadzone value (DeadzoneSliderThumbTooltipConverter).
        /// </summary>
        public static string Deadzone => LocalizedStrings.GetString("TestController_Deadzone");
    }
}
