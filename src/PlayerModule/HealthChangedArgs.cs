namespace PlayerModule
{
    /// <summary>
    /// A change of health or armour: the values after it, what was lost (health and armour
    /// together, 0 for a gain) and whether an attack caused it.
    /// </summary>
    public class HealthChangedArgs
    {
        public int currentHealth;
        public int currentArmor;
        public int damage;
        public bool damagedInCombat;
        public HealthChangeReason reason;
    }
}
