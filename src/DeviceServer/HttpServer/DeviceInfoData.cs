namespace DeviceServer.HttpServer
{
    /// <summary>
    /// 设备信息实体
    /// </summary>
    public class DeviceInfoData
    {
        /// <summary>
        /// 主程序
        /// </summary>
        public string MainProg { get; set; }

        /// <summary>
        /// 当前程序
        /// </summary>
        public string CurProg { get; set; }
        
        /// <summary>
        /// 运行状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 操作模式
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// 急停
        /// </summary>
        public string EMG { get; set; }

        /// <summary>
        /// 进给倍率
        /// </summary>
        public string ActFeed { get; set; }

        /// <summary>
        /// 主轴倍率
        /// </summary>
        public string ActSpindle { get; set; }

        /// <summary>
        /// X轴负载
        /// </summary>
        public string ServoLoadX { get; set; }

        /// <summary>
        /// Y轴负载
        /// </summary>
        public string ServoLoadY { get; set; }

        /// <summary>
        /// z轴负载
        /// </summary>
        public string ServoLoadZ { get; set; }

        /// <summary>
        /// 总上电时间
        /// </summary>
        public string PowerOnTime { get; set; }

        /// <summary>
        /// 总切削时间
        /// </summary>
        public string AccumulateCuttingTime { get; set; }

        /// <summary>
        /// 循环切削时间
        /// </summary>
        public string CuttingTimePerCycle { get; set; }

        /// <summary>
        /// 工作时间
        /// </summary>
        public string WorkTime { get; set; }

        /// <summary>
        /// 加工计数
        /// </summary>
        public string Part_Count { get; set; }


        /// <summary>
        /// 是否存在报警
        /// </summary>
        public string IsAlarm { get; set; }


        /// <summary>
        /// 当前刀号
        /// </summary>
        public string ToolNo { get; set; }

        /// <summary>
        /// 刀寿命
        /// </summary>
        public string ToolLife { get; set; }
    }
}
