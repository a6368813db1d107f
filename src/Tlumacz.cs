using eldanix.Langs;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace eldanix;

public class Tlumacz : INotifyPropertyChanged
{
    public static Tlumacz Instance { get; } = new Tlumacz();

    public event PropertyChangedEventHandler PropertyChanged;

    public string this[string key]
    {
        get
        {
            string result = Lang.ResourceManager.GetString(key, Lang.Culture);
            return result ?? $"[{key}]";
        }
    }

    public void ZmienJezyk(string kodJezyka)
    {
        CultureInfo newCulture = new CultureInfo(kodJezyka);

        // 1. Ustawiamy kulturę dla obecnego wątku i dla klasy Lang
        Lang.Culture = newCulture;
        Thread.CurrentThread.CurrentUICulture = newCulture;

        // 2. Mówimy bindingowi w XAML, żeby odświeżył tekst "Menu", "Opcje" itd.
        // Robimy to unieważniając indeksator "Item[]"
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
    }
}
