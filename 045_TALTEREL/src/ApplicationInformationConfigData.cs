namespace TALTEREL
{
    /// <summary>アプリケーション動作モード</summary>
    public enum ApplicationMode
    {
        /// <summary>標準</summary>
        Standard,
        /// <summary>デモ</summary>
        Demo,
        /// <summary>デモデータ作成</summary>
        MakingDemoData,
        /// <summary>テスト用モード</summary>
        D_Special,

        // The modes that the other parts check; each is set only where the code sets it.
        Server,
        DotNet,
        Gateway,
        Service,
        NormalTest,
        NetworkCamera,
        GeoProPlus,
        Monitor,
        Monitoring,
        StandAlone,
        Simulation,
        PjMonitor,
        CsMonitor,
        MonitorService,
        TestOperation,
        Remotedesktop,
        NoService,
        Slave,
        Logger,
        Lamplife,
        Mode1,
        DEMO = Demo,
        DemoMode = Demo,
        STANDALONE = StandAlone
    }


    /// <summary>言語種別</summary>
    public enum LanguageKind
    {
        /// <summary>英語</summary>
        English,
        /// <summary>日本語</summary>
        Japanese,
        /// <summary>中国語</summary>
        Chinese,
        /// <summary>未定義</summary>
        Undefined = 99,
    }
}
