/*
 * Tests the parameter model built from the definition file: lookup by slash-separated path, the
 * events that value changes raise, range clamping and unknown items, the Show/State expression
 * evaluator, and filtering by device type. Each test loads the definitions through LoadDefinitions
 * and builds its own SetupContainer from them. It then reads parameters from the container's
 * MainSetup, its DeviceInfo or an added read setup, so values changed in one test do not carry
 * into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Xunit;

namespace SetupTool.Tests
{
    /// <summary>The parameter model: definitions, trees, value changes and the Show/State expressions.</summary>
    public class ParameterModelTests
    {
        /// <summary>Parameters.xml beside the program, or in src/Data of the work tree before it is copied.</summary>
        private static ParameterDefinitions LoadDefinitions()
        {
            // The folder of the assembly that defines ParameterDefinitions; only when the file is
            // there is the parameterless Load used, otherwise an explicit path is passed.
            string folder = Path.GetDirectoryName(typeof(ParameterDefinitions).Assembly.Location);
            if (File.Exists(Path.Combine(folder, ParameterDefinitions.FileName)))
                return ParameterDefinitions.Load();
            // Walks up one parent folder at a time; Path.GetDirectoryName returns null above the
            // root, which ends the loop, so a tree with no src/Data copy reaches the throw below.
            for (string dir = folder; dir != null; dir = Path.GetDirectoryName(dir))
            {
                string file = Path.Combine(dir, "src", "Data", ParameterDefinitions.FileName);
                if (File.Exists(file))
                    return ParameterDefinitions.Load(file);
            }
            // Throwing instead of returning null makes a missing file fail the test with the file
            // name as its message.
            throw new FileNotFoundException(ParameterDefinitions.FileName);
        }

        [Fact]
        public void LoadedTreeFindsEachKindByPathWithRangeItemsAndDefault()
        {
            // The second argument is the device type; null is passed here, and the last test shows
            // what a type string changes.
            SetupContainer container = new SetupContainer(LoadDefinitions(), null);
            SetupTree main = container.MainSetup;

            // Each cast also checks that the path gives the expected subclass; a wrong kind fails
            // with InvalidCastException rather than an assertion.
            Assert.False(((BooleanParameter)main.ContentDataObject("/1D Barcode/Decoder/Codabar/Enabled")).Value);
            IntegerParameter port = (IntegerParameter)main.ContentDataObject("/Communication/Protocols/HTTP/Port");
            // Min, Max, Step and Value are compared as one array so a failure shows all four:
            // range 1 to 65535, step 1, current value 80.
            Assert.Equal(new[] { 1, 65535, 1, 80 }, new[] { port.Min, port.Max, port.Step, port.Value });
            EnumerationParameter quality = (EnumerationParameter)main.ContentDataObject("/1D Barcode/Decoder/Code quality");
            Assert.Equal("None", quality.ValueDescription);
            // Items2Val maps item name to value and Val2Items the reverse; the default value must
            // be the value of "None", and an item's value looked up again must give back its name.
            Assert.Equal(quality.DefaultValue, (int)quality.Items2Val["None"]);
            Assert.Equal("1D readability", (string)quality.Val2Items[(int)quality.Items2Val["1D readability"]]);
            Assert.Equal(255, ((TextParameter)main.ContentDataObject("/Setup control/Name")).Length);
            Assert.IsType<DisplayParameter>(main.ContentDataObject("/Info/Device"));
            // An unknown path gives null rather than throwing, which later tests use to check that
            // a group is absent.
            Assert.Null(main.ContentDataObject("/No/Such/Path"));

            // The device information holds the /Info parameters; a read setup only the per-setup ones.
            Assert.NotNull(container.DeviceInfo.ContentDataObject("/Info/Device"));
            // The new setup is also registered: searching public setups for id 1 and asking for
            // the first additional setup both return this same object, and the public setups, main
            // included, now count 2.
            SetupTree second = container.AddSetup(1);
            Assert.NotNull(second.ContentDataObject("/Setup control/Name"));
            Assert.Null(second.ContentDataObject("/Communication/Protocols/HTTP/Port"));
            Assert.Same(second, container.SearchPublicSetupsById(1));
            Assert.Same(second, container.GetFirstAdditionalSetup());
            Assert.Equal(2, container.AllPublicSetups.Count);

            // An unnamed setup is named by its number; its name follows its name parameter, including a value from the device.
            Assert.Equal("Read Setup 1", second.NameTranslated);
            // Counts NameChanged raisings; a name set through SetValueFromDevice must raise it
            // exactly once.
            int nameChanges = 0;
            second.NameChanged += delegate { nameChanges++; };
            second.ContentDataObject("/Setup control/Name").SetValueFromDevice("Left lane");
            Assert.Equal("Left lane", second.NameTranslated);
            Assert.Equal(1, nameChanges);
        }

        [Fact]
        public void ValueChangedFiresOnceForAChangeAndNotForTheSameValue()
        {
            SetupTree main = new SetupContainer(LoadDefinitions(), null).MainSetup;
            BooleanParameter enabled = (BooleanParameter)main.ContentDataObject("/1D Barcode/Decoder/Codabar/Enabled");
            // Records TransmitValueToDevice of each ValueChanged raising, in order, so the test
            // can tell changes made in the program (true) from device replies (false).
            List<bool> transmits = new List<bool>();
            enabled.ValueChanged += delegate(object sender, ParameterValueChangedEventArgs e)
            {
                Assert.Same(enabled, sender);
                transmits.Add(e.TransmitValueToDevice);
            };

            // Only the first of these three assignments changes the value, from false to true; the
            // repeat and the equal string "True" must raise nothing, so the list holds one true.
            enabled.Value = true;
            enabled.Value = true;
            enabled.ValueString = "True";
            Assert.Equal(new[] { true }, transmits.ToArray());

            // The device's reply changes it without asking to send it back; a repeat changes nothing.
            Assert.True(enabled.SetValueFromDevice("0"));
            // "0" has already made the value false, so true here shows SetValueFromDevice reports
            // a value it could parse even when that value equals the current one; "maybe" cannot
            // be parsed, gives false and leaves the value alone.
            Assert.True(enabled.SetValueFromDevice("false"));
            Assert.False(enabled.SetValueFromDevice("maybe"));
            Assert.Equal(new[] { true, false }, transmits.ToArray());
            // The value ends as False, which must also be the default value string of this
            // parameter.
            Assert.Equal("False", enabled.ValueString);
            Assert.Equal(enabled.DefaultValueString, enabled.ValueString);
        }

        [Fact]
        public void OutOfRangeIntegerIsClampedAndUnknownItemIsIgnored()
        {
            SetupTree main = new SetupContainer(LoadDefinitions(), null).MainSetup;
            IntegerParameter port = (IntegerParameter)main.ContentDataObject("/Communication/Protocols/HTTP/Port");
            // Values set from the program are clamped to Min..Max: 70000 becomes Max 65535, and
            // the string "0" becomes Min 1.
            port.Value = 70000;
            Assert.Equal(65535, port.Value);
            port.ValueString = "0";
            Assert.Equal(1, port.Value);
            // What the device reports is kept as reported.
            port.SetValueFromDevice("70001");
            Assert.Equal(70001, port.Value);

            EnumerationParameter quality = (EnumerationParameter)main.ContentDataObject("/1D Barcode/Decoder/Code quality");
            int changes = 0;
            quality.ValueChanged += delegate { changes++; };
            // Neither an item name not in the table nor a value with no item (99) changes an
            // enumeration, so no event is raised and the value stays "None".
            quality.ValueString = "No such item";
            quality.Value = 99;
            Assert.Equal(0, changes);
            Assert.Equal("None", quality.ValueString);
            quality.ValueString = "1D readability";
            Assert.Equal(1, changes);
            // Unlike the setters, a device value that matches no item is taken: 7 is stored,
            // ValueDescription becomes empty because no item has that value, and ValueString falls
            // back to the number.
            Assert.True(quality.SetValueFromDevice("7"));
            Assert.Equal("", quality.ValueDescription);
            Assert.Equal("7", quality.ValueString);

            // A copy keeps the value and tables but not the subscribers.
            EnumerationParameter copy = new EnumerationParameter(quality);
            // changes is already 2, because the device value 7 raised the handler once more. It
            // stays 2 after the copy changes, and the original keeps 7, so the copy shares neither
            // the original's handlers nor its value.
            copy.Value = (int)copy.Items2Val["None"];
            Assert.Equal(2, changes);
            Assert.Equal(7, quality.Value);
        }

        [Fact]
        public void ExpressionWithADependencyEvaluatesBothWaysAndListsIt()
        {
            SetupTree main = new SetupContainer(LoadDefinitions(), null).MainSetup;
            IntegerParameter sizeMin = (IntegerParameter)main.ContentDataObject("/1D Barcode/Decoder/Codabar/Code size min");
            BooleanParameter any = (BooleanParameter)main.ContentDataObject("/1D Barcode/Decoder/Codabar/Any");

            // A path in braces stands for that parameter's current value; here the minimum code
            // size depends on Any being false.
            Assert.Equal("{/1D Barcode/Decoder/Codabar/Any} == false", sizeMin.State);
            any.Value = false;
            // Evaluate takes the expression and the parameter that owns it; flipping Any flips the
            // result, so values are read at each evaluation and not when the text is parsed.
            Assert.True(ParameterExpression.Evaluate(sizeMin.State, sizeMin));
            any.Value = true;
            Assert.False(ParameterExpression.Evaluate(sizeMin.State, sizeMin));
            // DependsOn yields the parameters the expression refers to; copied into a list for
            // comparison, it must hold exactly the Any parameter object.
            Assert.Equal(new ContentParameter[] { any }, new List<ContentParameter>(ParameterExpression.DependsOn(sizeMin.State, sizeMin)).ToArray());

            // Empty means shown; enumerations compare by item name or value; an absent path has no value.
            Assert.True(ParameterExpression.Evaluate("", sizeMin));
            Assert.Empty(ParameterExpression.DependsOn("", sizeMin));
            // Code quality is at None: == 'None' compares by item name and > 1 by number, so this
            // is true only if None's value is at most 1.
            Assert.True(ParameterExpression.Evaluate("{/1D Barcode/Decoder/Code quality} == 'None' && !({/1D Barcode/Decoder/Code quality} > 1)", sizeMin));
            // An absent path is unequal to 1, so the left operand alone makes the || true;
            // compared with == 1 it gives false.
            Assert.True(ParameterExpression.Evaluate("{/No/Such} != 1 || {/No/Such}", sizeMin));
            Assert.False(ParameterExpression.Evaluate("{/No/Such} == 1", sizeMin));
            // An operator missing its right operand raises FormatException rather than evaluating
            // to false.
            Assert.Throws<FormatException>(() => ParameterExpression.Evaluate("{/1D Barcode/Decoder/Codabar/Any} ==", sizeMin));

            // Every expression the definitions carry parses.
            foreach (ContentParameter p in main.ContentDataObjects.ToArray())
            {
                // DependsOn parses its expression, so calling it on every Show and State checks
                // that each parses; a non-empty State must also refer to at least one parameter.
                ParameterExpression.DependsOn(p.Show, p);
                if (p.State.Length > 0)
                    Assert.NotEmpty(ParameterExpression.DependsOn(p.State, p));
            }
        }

        [Fact]
        public void TreeOfADeviceTypeHoldsOnlyTheFeatureGroupsItsCapabilityRowLists()
        {
            ParameterDefinitions definitions = LoadDefinitions();
            // Both containers share one set of definitions; the type string alone decides which
            // feature groups each tree holds.
            SetupContainer fixedMount = new SetupContainer(definitions, "DM300");
            SetupContainer handheld = new SetupContainer(definitions, "DM8600");

            // The fixed-mount reader has the liquid lens and its per-setup copies; the corded handheld has none.
            Assert.NotNull(fixedMount.MainSetup.ContentDataObject("/Camera/Liquid Lens/Enable"));
            // An added read setup is checked as well as MainSetup, because per-setup copies are
            // filtered along with the device-wide parameters.
            Assert.NotNull(fixedMount.AddSetup(1).ContentDataObject("/Camera/Liquid Lens/Sweep/Steps"));
            Assert.Null(handheld.MainSetup.ContentDataObject("/Camera/Liquid Lens/Enable"));
            Assert.Null(handheld.AddSetup(1).ContentDataObject("/Camera/Liquid Lens/Sweep/Steps"));
            Assert.Null(handheld.MainSetup.ContentDataObject("/Height-Sensor/Source"));
            Assert.Null(handheld.MainSetup.ContentDataObject("/Communication/Interfaces/Wifi/Enabled"));
            // A third type string does have the Wifi group, so the filter removes groups per type
            // rather than dropping Wifi from the definitions.
            Assert.NotNull(new SetupContainer(definitions, "DM860").MainSetup.ContentDataObject("/Communication/Interfaces/Wifi/Enabled"));

            // Parameters without a device list are on every type.
            Assert.NotNull(handheld.MainSetup.ContentDataObject("/1D Barcode/Decoder/Codabar/Enabled"));
        }
    }
}
