using System;

namespace HlbLanguage
{
    // Weitere Elemente der HLB-Sprache; die Connectoren nennen sie nur als Listentyp.

    [Serializable]
    public class Attribute { }

    [Serializable]
    public class BusinessUnit { }

    [Serializable]
    public class CustomerResource { }

    [Serializable]
    public class LifecycleStage { }

    [Serializable]
    public class Module { }

    [Serializable]
    public class Outcome { }

    [Serializable]
    public class ValueBundleType { }
}
