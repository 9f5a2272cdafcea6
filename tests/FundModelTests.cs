/*
 * Checks that FundModel.SetValue copies every property of a data center fund flow record onto the
 * FundModel property of the same name, using reflection to fill each property and then compare it.
 */
using Alnonex.Framework.Models;
using Alnonex.Plugins.FundFlow.Model;
using Xunit;

namespace Alnonex.Plugins.FundFlow.Tests
{
    public class FundModelTests
    {
        /// <summary>
        /// 数据中心的每个字段都到表格行的同名属性上，各字段取不同的值，错位即失败
        /// </summary>
        [Fact]
        public void SetValue_puts_every_field_of_the_record_into_the_grid_row()
        {
            var record = new StpMFundFlowModel();
            var properties = typeof(StpMFundFlowModel).GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                var type = properties[i].PropertyType;
                // Each value depends on the property's index, so a field copied to the wrong
                // property fails the test: at i = 3, an int gets 4, a double gets 3.5 and a string
                // gets "值3".
                properties[i].SetValue(record, type == typeof(int) ? i + 1 : type == typeof(double) ? i + 0.5 : (object)("值" + i));
            }
            var row = new FundModel();

            row.SetValue(record);

            foreach (var property in properties)
            {
                // If FundModel has no property with this name, GetProperty returns null and
                // GetValue throws, so the test also fails.
                Assert.Equal(property.GetValue(record), typeof(FundModel).GetProperty(property.Name).GetValue(row));
            }
        }
    }
}
