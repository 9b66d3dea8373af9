// Does the runtime's part for the OWC11 event providers, against the stand-in control in stubs/:
// for each control, creates the provider that its _Event interface's ComEventInterfaceAttribute
// names, adds two handlers, fires an event, removes one handler, fires again, disposes the provider
// and fires once more, printing what each handler received and how many connections are open.
using System;
using System.Runtime.InteropServices;
using OWC11;
using Stubs;

static class Example {
    static void Main() {
        var chartControl = new StandInControl(typeof(IChartEvents).GUID);
        var chart = Connect<IChartEvents_Event>(chartControl);
        IChartEvents_MouseDownEventHandler chartFirst = (button, shift, x, y) => Received("chart", 1, button, shift, x, y);
        chart.add_MouseDown(chartFirst);
        chart.add_MouseDown((button, shift, x, y) => Received("chart", 2, button, shift, x, y));
        Run("chart", chartControl, chart, () => chartControl.Fire("MouseDown", 1, 0, 10, 20), () => chart.remove_MouseDown(chartFirst));

        var pivotControl = new StandInControl(typeof(IPivotControlEvents).GUID);
        var pivot = Connect<IPivotControlEvents_Event>(pivotControl);
        IPivotControlEvents_ViewChangeEventHandler pivotFirst = reason => Received("pivot table", 1, reason);
        pivot.add_ViewChange(pivotFirst);
        pivot.add_ViewChange(reason => Received("pivot table", 2, reason));
        Run("pivot table", pivotControl, pivot, () => pivotControl.Fire("ViewChange", 7), () => pivot.remove_ViewChange(pivotFirst));

        var sheetControl = new StandInControl(typeof(ISpreadsheetEventSink).GUID);
        var sheet = Connect<ISpreadsheetEventSink_Event>(sheetControl);
        ISpreadsheetEventSink_SheetChangeEventHandler sheetFirst = (sh, target) => Received("spreadsheet", 1, sh, target);
        sheet.add_SheetChange(sheetFirst);
        sheet.add_SheetChange((sh, target) => Received("spreadsheet", 2, sh, target));
        Run("spreadsheet", sheetControl, sheet, () => sheetControl.Fire("SheetChange", "Sheet1", "A1:B2"), () => sheet.remove_SheetChange(sheetFirst));

        var dataControl = new StandInControl(typeof(_DataSourceControlEvent).GUID);
        var data = Connect<_DataSourceControlEvent_Event>(dataControl);
        _DataSourceControlEvent_CurrentEventHandler dataFirst = info => Received("data source", 1, info);
        data.add_Current(dataFirst);
        data.add_Current(info => Received("data source", 2, info));
        Run("data source", dataControl, data, () => dataControl.Fire("Current", "record 3"), () => data.remove_Current(dataFirst));
    }

    // What the runtime does for an _Event interface: create the provider that its attribute names
    // over the control's COM object.
    static T Connect<T>(StandInControl control) {
        var attribute = (ComEventInterfaceAttribute)typeof(T).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
        return (T)Activator.CreateInstance(attribute.EventProvider, control.ComObject);
    }

    static void Run(string name, StandInControl control, object provider, Action fire, Action removeFirst) {
        Console.WriteLine($"{name}: 2 handlers added, {control.Connections} connections; firing");
        fire();
        removeFirst();
        Console.WriteLine($"{name}: handler 1 removed, {control.Connections} connections; firing");
        fire();
        ((IDisposable)provider).Dispose();
        Console.WriteLine($"{name}: provider disposed, {control.Connections} connections; firing");
        fire();
    }

    static void Received(string name, int handler, params object[] args) {
        Console.WriteLine($"  {name} handler {handler} received ({string.Join(", ", args)})");
    }
}
