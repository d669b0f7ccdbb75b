namespace Phoenix { public class Socket {} }
