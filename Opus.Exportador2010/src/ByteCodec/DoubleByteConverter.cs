/*
 * Turns doubles into their eight raw bytes and back, and packs a list of doubles into a string of
 * eight characters per value, which ParseBlocks reverses. ConvertToString hands each value to a
 * StringAccumulator. ParseBlocks slices eight-character blocks, maps each character to a byte with
 * Strings.Asc and reads the double through ReadDouble.
 */
using Bootstrap;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace ByteCodec
{
    public partial class DoubleByteConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunConversion()
        {
            double num = 314.26;
            byte[] numArray = this.ToByteArray(num);
            // The round trip through the byte form returns 314.26 unchanged, since all eight bytes
            // of the value are kept.
            num = this.ReadDouble(numArray);
            List<double> lista = new List<double>()
            {
                10.0,
                12.0,
                14.0,
                11.0,
                18.05
            };
            this.ConvertToString(lista);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ConvertToString(List<double> distribucion)
        {
            StringAccumulator accumulator = new StringAccumulator();
            accumulator.Converter = this;
            accumulator.Text = string.Empty;
            distribucion.ForEach(new Action<double>(accumulator.AppendDoubleBytes));
            return accumulator.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<double> ParseBlocks(string encoded)
        {
            List<double> numeros = new List<double>();
            // Each pass consumes exactly eight characters, so the length must be a multiple of
            // eight; a shorter last block makes Substring throw.
            while (encoded.Length > 0)
            {
                string text = encoded.Substring(0, 8);
                encoded = encoded.Substring(8, encoded.Length - 8);
                byte[] array = new byte[8];
                for (int i = 0; i <= 7; i++)
                {
                    char c = text[i];
                    int num = Strings.Asc(c);
                    array[i] = (byte)num;
                }

                numeros.Add(ReadDouble(array));
            }

            return numeros;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ReadDouble(byte[] bytes)
        {
            // Reads bytes 0 to 7 in the machine's byte order, matching what ToByteArray writes on
            // the same platform.
            return BitConverter.ToDouble(bytes, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ToByteArray(double value)
        {
            return BitConverter.GetBytes(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleByteConverter()
        {
            StartupGuard.DoNothing();
        }
    }
}
