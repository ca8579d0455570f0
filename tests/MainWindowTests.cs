/*
 * Clicks each main-window button in tab order and checks what it opens: the first three each yield
 * one form titled like the button, while the map-consistency button yields no form and only the
 * licence refusal message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 土地确权信息处理解决方案.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void EachButtonOpensItsToolAndTheLicenceControlRefusesTheMapCheck()
        {
            var main = new Form1();
            var opened = new List<string>();
            var messages = new List<string>();
            foreach (Button button in main.Controls.OfType<Button>().OrderBy(b => b.TabIndex))
            {
                // A fresh list per button, so each entry names only the forms that this one click
                // produced.
                var closed = new List<Form>();
                messages.AddRange(Harness.Click(button, "OnClick", closed));
                opened.Add(button.Text + "=" + string.Join(",", closed.Select(f => f.Text)));
            }
            Assert.Equal(new[]
            {
                "调查信息公示表自动生成=调查信息公示表自动生成",
                "自动添加14位发包方编码=自动添加14位发包方编码",
                "自动填写标准格式出生日期=自动填写标准格式出生日期",
                "检查地块信息表与地块图属性一致性=",
            }, opened);
            Assert.Equal(new[] { "没有可用的 ArcGIS 许可，无法使用此功能。" }, messages);
        }
    }
}
