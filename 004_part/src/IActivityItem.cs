public interface IActivityItem { int _state { get; set; } }
