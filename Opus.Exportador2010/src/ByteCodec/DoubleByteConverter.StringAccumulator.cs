/*
 * Turns doubles into text by appending each of their eight bytes, taken from the owning
 * DoubleByteConverter, as one character to Text. Converter must be set before AppendDoubleBytes is
 * called.
 */
using Bootstrap;

namespace ByteCodec
{
    public partial class DoubleByteConverter
    {
        private sealed partial class StringAccumulator
        {
            public DoubleByteConverter Converter;
            public string Text;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void AppendDoubleBytes(double numero)
            {
                // Byte order follows BitConverter.IsLittleEndian, so text made on one architecture
                // parses only where that setting matches.
                byte[] array = Converter.ToByteArray(numero);
                for (int i = 0; i <= 7; i++)
                {
                    // Text starts null, and concatenating onto null yields just the new character,
                    // so the first call needs no setup. Each call adds exactly eight characters.
                    Text += Microsoft.VisualBasic.Strings.Chr(array[i]).ToString();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public StringAccumulator()
            {
                StartupGuard.DoNothing();
            }
        }
    }
}
