/*
 * Pairs an email address with a name, both passed to the constructor.
 */
using System.Windows;

namespace eldanix;

public class Odbiorca
{
    public string Email { get; set; }
    public string Nazwa { get; set; }

    public Odbiorca(string email, string nazwa)
    {
        Email = email;
        Nazwa = nazwa;
    }
}
