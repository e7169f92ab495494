/*
 * Style settings for seismic volumes that only set their style type.
 */
using System;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class SeismStyleParam : BaseStyleParam
    {
        public SeismStyleParam()
        {
            m_iType = StyleType.ST_Seism;
        }
    }
}
