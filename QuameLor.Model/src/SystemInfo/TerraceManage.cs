/*
 * Holds one payment platform record as plain properties with the Tm prefix. Tmid, Tmputoutid,
 * Tmputouttypeid, Tmsetup and Tmtaxis are ints and the rest are strings, and no behaviour or
 * checks are attached.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 支付平台
    /// </summary>
    public class TerraceManage
    {
        public int Tmid { get; set; }
        public string Tmname { get; set; }
        public string Tmgarden { get; set; }
        public string Tmseller { get; set; }
        public string Tmkey { get; set; }
        public string Tmaccount { get; set; }
        public string Tmexpenses { get; set; }
        public int Tmputoutid { get; set; }
        public int Tmputouttypeid { get; set; }
        public int Tmsetup { get; set; }
        public int Tmtaxis { get; set; }
    }
}
