/*
 * Shows status messages in a WPF TextBlock with animated transitions and colors. Each public
 * method first hands the message to PokazAnimowane, which fades the old text out, swaps in the new
 * text in white and fades it back in; the caller then colors it, either statically or through
 * GlowText and GlowTlo. Pozytywne and Negatywne run a three-second pulse. Zeruj waits three
 * seconds before starting, so when it is called together with one of them, its message appears
 * about when that pulse ends. The methods other than PokazAnimowane are async void, so callers
 * cannot await them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace eldanix
{
    class Status
    {
        /// <summary>
        /// Animates the background from Wejscie to Wyjscie over 1.5 seconds; with stan true it
        /// plays back to Wejscie, 3 seconds in total, and ends there.
        /// </summary>
        private static void GlowTlo(TextBlock textBox, bool stan, string Wejscie, string Wyjscie)
        {
            // A fresh brush is assigned so the animation never runs on a frozen or shared brush,
            // which BeginAnimation would reject.
            textBox.Background = new SolidColorBrush(Colors.Transparent);
            SolidColorBrush brush = (SolidColorBrush)textBox.Background;
            ColorAnimation _colorAnimation = new ColorAnimation
            {
                From = (Color)ColorConverter.ConvertFromString(Wejscie),
                To = (Color)ColorConverter.ConvertFromString(Wyjscie),
                Duration = TimeSpan.FromSeconds(1.5),
                AutoReverse = stan,
            };
            brush.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation);
        }
        /// <summary>
        /// Animates the text color with key frames: Wejscie to Wyjscie in the first second, then
        /// with stan true it holds Wyjscie until 2 s and returns to Wejscie at 3 s, the same length
        /// as GlowTlo's reversed run.
        /// </summary>
        private static void GlowText(TextBlock textBox, bool stan, string Wejscie, string Wyjscie)
        {
            // Needed because PokazAnimowane leaves the frozen Brushes.White in Foreground, and a
            // frozen brush cannot be animated.
            textBox.Foreground = new SolidColorBrush(Colors.Transparent);
            SolidColorBrush brush = (SolidColorBrush)textBox.Foreground;
            Color Poczatek = (Color)ColorConverter.ConvertFromString(Wejscie);
            Color Koniec = (Color)ColorConverter.ConvertFromString(Wyjscie);

            ColorAnimationUsingKeyFrames _colorAnimation = new ColorAnimationUsingKeyFrames();
            _colorAnimation.KeyFrames.Add(new LinearColorKeyFrame(Poczatek, KeyTime.FromTimeSpan(TimeSpan.Zero)));
            _colorAnimation.KeyFrames.Add(new LinearColorKeyFrame(Koniec, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));

            // Without these frames the animation stops at 1 s and keeps Wyjscie as the final
            // color.
            if (stan == true)
            {
                _colorAnimation.KeyFrames.Add(new LinearColorKeyFrame(Koniec, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2))));
                _colorAnimation.KeyFrames.Add(new LinearColorKeyFrame(Poczatek, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(3))));
            }
            brush.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation);
        }

        public static async Task PokazAnimowane(TextBlock textBox, string wiadomosc)
        {
            if (textBox == null || string.IsNullOrEmpty(wiadomosc))
                return;

            DoubleAnimation fadeOut = new()
            {
                To = 0,
                Duration = TimeSpan.FromSeconds(0.2)
            };
            textBox.BeginAnimation(UIElement.OpacityProperty, fadeOut);

            // Waits out the 0.2 s fade-out so the text is replaced only once it is invisible; the
            // fade-in is not awaited, so callers continue while it runs.
            await Task.Delay(200);

            // White is the default color; callers that want another color overwrite Foreground
            // after this returns.
            textBox.Text = wiadomosc;
            textBox.Foreground = Brushes.White;
            DoubleAnimation fadeIn = new()
            {
                To = 1,
                Duration = TimeSpan.FromSeconds(0.3)
            };

            textBox.BeginAnimation(UIElement.OpacityProperty, fadeIn);
        }
        /// <summary>
        /// Shows the message, then pulses the text from green to white and back while the
        /// background fades to green and back.
        /// </summary>
        public static async void Pozytywne(TextBlock textBox, string wiadomosc)
        {
            if (textBox == null || string.IsNullOrEmpty(wiadomosc))
                return;

            await PokazAnimowane(textBox, wiadomosc);
            // Runs after the await so the glow replaces the white Foreground set by PokazAnimowane
            // instead of being overwritten by it.
            GlowText(textBox, true, "#FF28a745", "#FFFFFFFF");
            GlowTlo(textBox, true, "#0028a745", "#FF28a745");
        }
        /// <summary>
        /// Same sequence as Pozytywne with red instead of green.
        /// </summary>
        public static async void Negatywne(TextBlock textBox, string wiadomosc)
        {
            if (textBox == null || string.IsNullOrEmpty(wiadomosc))
                return;

            await PokazAnimowane(textBox, wiadomosc);
            GlowText(textBox, true, "#FFe21e13", "#FFFFFFFF");
            GlowTlo(textBox, true, "#00e21e13", "#FFe21e13");
        }
        /// <summary>
        /// Shows the message in steady green with a transparent background, without a pulse.
        /// </summary>
        public static async void Zielen(TextBlock textBox, string wiadomosc)
        {
            if (textBox == null || string.IsNullOrEmpty(wiadomosc))
                return;

            await PokazAnimowane(textBox, wiadomosc);
            textBox.Foreground = (Brush)new BrushConverter().ConvertFromString("#28a745");
            textBox.Background = (Brush)new BrushConverter().ConvertFromString("transparent");
        }
        /// <summary>
        /// Same as Zielen but in yellow.
        /// </summary>
        public static async void Zolte(TextBlock textBox, string wiadomosc)
        {
            if (textBox == null || string.IsNullOrEmpty(wiadomosc))
                return;

            await PokazAnimowane(textBox, wiadomosc);
            textBox.Foreground = (Brush)new BrushConverter().ConvertFromString("#FFD8BC00");
            textBox.Background = (Brush)new BrushConverter().ConvertFromString("transparent");
        }
        public static async void Zeruj(TextBlock textBox, string wiadomosc)
        {
            if (textBox == null || string.IsNullOrEmpty(wiadomosc))
                return;

            // The message appears 3.2 s after the call: the 3 s delay plus the 0.2 s fade-out.
            await Task.Delay(3000);

            await PokazAnimowane(textBox, wiadomosc);
            // With stan false the text turns from white to green over 1 s and stays green.
            GlowText(textBox, false, "#FFFFFFFF", "#FF28a745");
            textBox.Background = (Brush)new BrushConverter().ConvertFromString("transparent");
        }
    }
}
