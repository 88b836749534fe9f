using System;
using System.Windows.Forms;

internal static class Program
{
    //
    // Main
    //

    /**
     * Входная точка для приложения.
     */
    [STAThread]
    private static void Main()
    {
        //
        // Включаем визуальные стили
        //
        Application.EnableVisualStyles();

        // Must run before any window is created, or Windows Forms throws
        // InvalidOperationException.
        Application.SetCompatibleTextRenderingDefault(false);

        //
        // Создаем контроллер.
        //
        ImportController controller = new ImportController();

        //
        // Показываем ход загрузки.
        //
        controller.ShowProgress(StringTable.bih(-389097398), false);

        //
        // Создаем форму с зависимостью от контроллера
        //
        Application.Run(new MainForm2(controller));
    }
}
