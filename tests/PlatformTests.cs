// Tests of the platform stand-in (stubs/TGS/Platform) on the sample project in example/sample.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TGS.ConfigModel;
using TGS.DataInterface.DataModel;
using TGS.DataInterface.DataModel.Entity;
using TGS.DataInterface.SqlUtility;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.ArcMode.ConfigResults;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Utility.ObjectSerialize;
using TGSProjectManage;
using WellDataAssist;
using Xunit;

namespace GeologyVisual3D.Tests
{
    public class PlatformTests
    {
        private static double Num(object cell) { return double.Parse((string)cell, CultureInfo.InvariantCulture); }

        [Fact]
        public void EntityWhereClauseSelectsByGuid()
        {
            TGSProject project = new TGSProject(Ui.SamplePath);
            List<SurfaceEntity> list;
            Assert.True(project.getEntityList(FileEntity.AskByGuid("surf-T2"), out list));
            Assert.Equal("surfaces/T2.txt", Assert.Single(list).GetFilePath());
            Assert.True(project.getEntityList("guid='no''such'", out list));
            Assert.Empty(list);
            Assert.False(project.getEntityList("guid=='", out list));
        }

        [Fact]
        public void WellRangesAreThatWellsRowsInDepthOrder()
        {
            TGSProject project = new TGSProject(Ui.SamplePath);
            List<IRange> ranges = project.getWellDataRange("W2", "CfgUnitRange").getAllRange(SortOrder.DESC);
            Assert.Equal(new[] { "Z3", "Z2", "Z1" }, ranges.Select(r => (string)r.getValue("unit_name")));
            Assert.True(ranges.Zip(ranges.Skip(1), (a, b) => a.getTopDepth() > b.getTopDepth()).All(x => x));
            Assert.Equal(ranges[1].getBottomDepth(), ranges[0].getTopDepth());
            Assert.Null(project.getWellDataRange("W9", "CfgUnitRange"));
            Assert.Equal("unit_name", TGS.Config.BaseSysConfig.getInstance(TGS.Config.SysConfigType.DataDictionaryConfig).getConfigItem("TGS_T_D_ConfigUnit", "NAME").value);
        }

        [Fact]
        public void DeviationIsInterpolatedBetweenStations()
        {
            TGSProject project = new TGSProject(Ui.SamplePath);
            List<IPoint> stations = project.getWellDataPoint("W1", WellDataLoader.DeviationTable).getAllPoint();
            IPoint a = stations.Last(s => Num(s.getValue("md")) <= 1000), b = stations.First(s => Num(s.getValue("md")) > 1000);
            double t = (1000 - Num(a.getValue("md"))) / (Num(b.getValue("md")) - Num(a.getValue("md")));

            TGS.BaseData.WellDataDeviation dev = new WellDataLoader(project).GetWellDeviationByMdRange("W1", 1000, Num(b.getValue("md")) + 1, false);
            Assert.Equal(3, dev.Datas[2].Values.Count);
            Assert.Equal(Num(a.getValue("x")) + t * (Num(b.getValue("x")) - Num(a.getValue("x"))), dev.Xs[0], 6);
            Assert.Equal(Num(a.getValue("z")) + t * (Num(b.getValue("z")) - Num(a.getValue("z"))), dev.Datas[2].Values[0], 2);
            Assert.Equal(Num(b.getValue("z")), dev.Datas[2].Values[1], 2);
            Assert.Empty(new WellDataLoader(project).GetWellDeviationByMdRange("W1", 5000, 6000, false).Xs);
        }

        [Fact]
        public void PropertiesAreFoundByTypeGuidAndName()
        {
            TGSProject project = new TGSProject(Ui.SamplePath);
            PropertyInfo info = PropertyHelper.Instance.GetPropertyInfo(project.getProjectPath());
            SurfaceProperty top = (SurfaceProperty)info.GetProperty(PropertyType.TGS_PROPERTY_SURFACE, "surf-T1");
            double[] zs = File.ReadAllLines(Path.Combine(project.getProjectPath(), "surfaces", "T1.txt")).Where(l => !l.StartsWith("#"))
                .Select(l => double.Parse(l.Split(' ')[2], CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(zs.Max(), top.MaxValue);
            Assert.Equal(zs.Min(), top.MinValue);
            Assert.Null(info.GetProperty(PropertyType.PT_Surface, ""));
            Assert.Null(info.GetProperty(PropertyType.ConfigUnitFolder, "surf-T1"));

            List<WellFilterProperty> wells = info.GetPropertyList<WellFilterProperty>(PropertyType.WellSection2DProperty);
            Assert.Equal(new[] { "W1", "W2", "W3" }, wells.Select(w => w.WellCode));
            Assert.All(wells, w => Assert.NotNull(info.GetProperty(PropertyType.ConfigUnitFolder, w.FolderGuid)));
            Assert.Equal("Well-3", project.getWellNameByCode("W3"));

            ConfigUnitItemProperty z2 = (ConfigUnitItemProperty)info.GetPropertyByShowName(PropertyType.Type_ConfigUnitItem, "Z2");
            Assert.Equal((string)project.getWellDataRange("W1", "CfgUnitRange").getAllRange(SortOrder.ASC)[1].getValue("sedimentary_code"), z2.CodeName);
        }

        [Fact]
        public void QueryEvent99AnswersTheFaciesProperty()
        {
            TGSProject project = new TGSProject(Ui.SamplePath);
            PropertyHelper.Instance.GetPropertyInfo(project.getProjectPath());
            CfgModuleDataProperty facies = EventHelper.Instance.Invoke(99, "facies-river-1") as CfgModuleDataProperty;
            Assert.Equal("facies-river-1", CommonCfgModelData.Parser.ParseFrom(facies.arrayData).ObjectId);
            Assert.Null(EventHelper.Instance.Invoke(99, "surf-T1"));
        }

        private class Record
        {
            public readonly SerializeHelper Helper = new SerializeHelper();
            public List<SerializeItem> Items;

            public SerializeItem SerializeData()
            {
                SerializeHelper inner = new SerializeHelper();
                inner.BeginAddItem();
                inner.AddItem(7);
                inner.AddItem("");
                Helper.BeginAddItem();
                Helper.AddItem("name");
                Helper.AddItem(2.25);
                Helper.AddItem(true);
                Helper.AddItem(PropertyType.CfgAbandonRiver);
                Helper.AddItem(new Dictionary<string, int> { { "a", 1 }, { "b", 2 } });
                Helper.AddItem(inner.EndAddItem());
                return Helper.EndAddItem();
            }

            public void DeserializeData(SerializeItem item) { Items = item.ToSubItems(); }
        }

        [Fact]
        public void SerializeHelperRoundTripKeepsOrderNestingAndTypes()
        {
            string file = Path.GetTempFileName();
            Record saved = new Record();
            SerializeHelper.SaveConfigFile(file, saved);
            SerializeHelper.SaveConfigFile(file, saved);
            Record loaded = new Record();
            Assert.True(SerializeHelper.LoadConfigFile(file, loaded));

            List<SerializeItem> items = loaded.Items;
            Assert.Equal(6, items.Count);
            Assert.Equal("name", items[0].ToString());
            Assert.Equal(2.25, items[1].ToDouble());
            Assert.True(items[2].ToBoolean());
            Assert.Equal(PropertyType.AutomodelAbandonRiver, (PropertyType)items[3].ToObject());
            Assert.Equal(new Dictionary<string, int> { { "a", 1 }, { "b", 2 } }, (Dictionary<string, int>)items[4].ToObject());
            List<SerializeItem> nested = items[5].ToSubItems()[0].ToSubItems();
            Assert.Equal(7, nested[0].ToInt32());
            Assert.Equal("", nested[1] + "");
            Assert.False(SerializeHelper.LoadConfigFile(file + ".missing", new Record()));
        }
    }
}
