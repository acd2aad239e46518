using System.Reflection;
using System.Runtime.CompilerServices;

// 有关程序集的一般信息由下列
// 控制。更改这些特性值可修改
// 与程序集关联的信息。
[assembly: AssemblyTitle("支付接口配置模块")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("小码客户端支付配置模块")]
[assembly: AssemblyCopyright("Copyright ©  2018")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]


// 程序集的版本信息由下列内容组成:
//
//      主版本
//      次版本
//      内部版本号
//      修订号
//
// 您可以指定所有值，也可以使用以下所示的 "*" 预置版本号和修订号
// 方法是按如下所示使用“*”:
[assembly: AssemblyVersion("1.0.1.2")]
[assembly: AssemblyFileVersion("1.0.1.2")]
[assembly: InternalsVisibleTo("RENVILIN.Data.Settings.PayConfig.Tests")]
