/*
 * Holds one display format choice; ToString prints category and example, then Name as mask type
 * and FormatString as mask, each on its own line.
 */
namespace JalreRex.Gui.PresentationSchemaGui {
      public class ColumnDisplayFormatInfo {
            public string Name { get; set; }

            public string FormatString { get; set; }

            public string Category { get; set; }

            public string Example { get; set; }

            public override string ToString() {
                  return
                        string.Format(
                              "Category: {0};\nExample: {1};\nMask Type:{2};\nMask:{3};",
                              Category, Example, Name, FormatString);
            }
      }
}
