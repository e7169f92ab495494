// Stand-in for the platform's colour templates (TGS.Template..., ProperTemplate.ConfigurationUnitTemplate) and their managers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using ProperTemplate.ConfigurationUnitTemplate;
using TGS.Template.ProperTemplate.GradienTemplate.GradienColorTemp;
using TGSProjectManage;

namespace TGS.Template.ProperTemplate.GradienTemplate.GradienColorTemp
{
    /// <summary>A gradient colour scale: colours evenly spaced from the low end to the high end.</summary>
    public class ColorTagData
    {
        public List<Color> Colors { get; internal set; }
    }
}

namespace ProperTemplate.ConfigurationUnitTemplate
{
    public class CfgUnitColorItem
    {
        public Color fillColor;
    }

    /// <summary>A config-unit colour template: unit name -> fill colour.</summary>
    public class ConfigurationUnitColorData
    {
        private readonly Dictionary<string, Color> m_colors;

        internal ConfigurationUnitColorData(Dictionary<string, Color> colors)
        {
            m_colors = colors;
        }

        /// <summary>The unit's colour; white for a name the template does not hold.</summary>
        public CfgUnitColorItem MatchColors(string unitName)
        {
            return new CfgUnitColorItem { fillColor = TGS.Template.ProperTemplate.TemplateManager.Match(m_colors, unitName) };
        }
    }
}

namespace TGS.Template.ProperTemplate
{
    /// <summary>
    /// The project's colour templates, from its table ColorTemplate (name, kind, key, color) where kind is
    /// CfgUnit (key = unit name), Discrete (key = value) or Gradient (key = position 0..1).
    /// </summary>
    public class TemplateManager
    {
        internal const string TableName = "ColorTemplate";
        private readonly CfgUnitTemplateManager m_cfgUnit;
        private readonly ColorTemplateManager m_color;

        internal TemplateManager(ProjectData data)
        {
            m_cfgUnit = new CfgUnitTemplateManager(data);
            m_color = new ColorTemplateManager(data);
        }

        public CfgUnitTemplateManager GetCfgUnitTemplateManager() { return m_cfgUnit; }
        public ColorTemplateManager GetColorTemplateManager() { return m_color; }

        internal static List<DataRow> Rows(ProjectData data, string kind, string name)
        {
            DataTable table = data.Table(TableName);
            if (table == null || name == null)
                return new List<DataRow>();
            return table.Rows.Cast<DataRow>().Where(r => ProjectData.Text(r, "kind") == kind && ProjectData.Text(r, "name") == name).ToList();
        }

        /// <summary>The key's colour in a template; white for a key the template does not hold.</summary>
        internal static Color Match(Dictionary<string, Color> colors, string key)
        {
            Color color;
            return key != null && colors.TryGetValue(key, out color) ? color : Color.White;
        }

        internal static Dictionary<string, Color> ColorMap(List<DataRow> rows)
        {
            Dictionary<string, Color> map = new Dictionary<string, Color>();
            foreach (DataRow row in rows)
                map[ProjectData.Text(row, "key") ?? ""] = Color.FromArgb(ProjectData.ColorArgb(row, "color"));
            return map;
        }
    }

    public class CfgUnitTemplateManager
    {
        private readonly ProjectData m_data;

        internal CfgUnitTemplateManager(ProjectData data)
        {
            m_data = data;
        }

        /// <summary>Raised with the template name when a config-unit colour template changes.</summary>
        public event Action<string> RefreshCfgUnitColorTag;

        /// <summary>The named template, or null when the project has none by that name.</summary>
        public ConfigurationUnitColorData GetCfgUnitColorTagData(string colorTagName)
        {
            List<DataRow> rows = TemplateManager.Rows(m_data, "CfgUnit", colorTagName);
            return rows.Count == 0 ? null : new ConfigurationUnitColorData(TemplateManager.ColorMap(rows));
        }

        /// <summary>Sets one unit's colour in a template (adding the entry if needed) and raises RefreshCfgUnitColorTag.</summary>
        public void SetCfgUnitColor(string templateName, string unitName, Color color)
        {
            DataTable table = m_data.Table(TemplateManager.TableName) ?? m_data.Data.Tables.Add(TemplateManager.TableName);
            foreach (string col in new[] { "name", "kind", "key", "color" })
                if (!table.Columns.Contains(col))
                    table.Columns.Add(col);
            DataRow row = TemplateManager.Rows(m_data, "CfgUnit", templateName).FirstOrDefault(r => ProjectData.Text(r, "key") == unitName);
            if (row == null)
            {
                row = table.NewRow();
                row["name"] = templateName;
                row["kind"] = "CfgUnit";
                row["key"] = unitName;
                table.Rows.Add(row);
            }
            row["color"] = ColorTranslator.ToHtml(color);
            if (RefreshCfgUnitColorTag != null)
                RefreshCfgUnitColorTag(templateName);
        }
    }

    public class DisColorItem
    {
        public Color backColor;
    }

    /// <summary>A discrete colour table: value -> colour.</summary>
    public class DisColorTagData
    {
        private readonly Dictionary<string, Color> m_colors;

        internal DisColorTagData(Dictionary<string, Color> colors)
        {
            m_colors = colors;
        }

        /// <summary>The value's colour; white for a value the table does not hold.</summary>
        public DisColorItem MatchColors(string key)
        {
            return new DisColorItem { backColor = TemplateManager.Match(m_colors, key) };
        }
    }

    public class ColorTemplateManager
    {
        private readonly ProjectData m_data;

        internal ColorTemplateManager(ProjectData data)
        {
            m_data = data;
        }

        public DisColorTagData GetDisColorTagData(string disColorTagName)
        {
            List<DataRow> rows = TemplateManager.Rows(m_data, "Discrete", disColorTagName);
            return rows.Count == 0 ? null : new DisColorTagData(TemplateManager.ColorMap(rows));
        }

        public ColorTagData GetColorTagData(string colorTagName)
        {
            List<DataRow> rows = TemplateManager.Rows(m_data, "Gradient", colorTagName);
            if (rows.Count == 0)
                return null;
            List<Color> colors = rows.OrderBy(r => ProjectData.Number(r, "key")).Select(r => Color.FromArgb(ProjectData.ColorArgb(r, "color"))).ToList();
            return new ColorTagData { Colors = colors };
        }
    }
}
