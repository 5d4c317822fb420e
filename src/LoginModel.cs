using System;

/// <summary>
/// Who the game plays as: the profile's persId, empty until one is chosen.
/// </summary>
public class LoginModel : SharedObject
{
    private string persId_ = string.Empty;

    public event Action PersIdChanged;

    public string PersId
    {
        get { return persId_; }
        set
        {
            if (persId_ != value)
            {
                persId_ = value;
                PersIdChanged.SafeInvoke();
            }
        }
    }
}
