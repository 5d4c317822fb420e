namespace PlayerModule.MyPlayer
{
    /// <summary>
    /// The map the player is sent to next, 0 for none.
    /// </summary>
    public class MyPlayerAppointmentModel : SharedObject
    {
        public int locationByAppointment;
    }
}
