namespace GameManager.Models.Database.Base;

/// <summary>
/// پایه همه مدل‌های پایگاه داده
/// </summary>
public abstract class BaseModel : ObservableObject;
