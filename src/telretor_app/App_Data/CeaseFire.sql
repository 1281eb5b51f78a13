CREATE TABLE Company (
    CompanyID INTEGER PRIMARY KEY,
    CompanyName TEXT NOT NULL,
    CompanyLogo TEXT
);

CREATE TABLE Employee (
    EmployeeID INTEGER PRIMARY KEY,
    CompanyID INTEGER NOT NULL REFERENCES Company (CompanyID),
    LoginID TEXT NOT NULL UNIQUE,
    Password TEXT NOT NULL,
    PasswordSalt TEXT NOT NULL,
    EmployeeName TEXT NOT NULL,
    EmployeePhoto TEXT,
    ProjectName TEXT,
    IsActiveSession INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE Menu (
    MenuId INTEGER PRIMARY KEY,
    ParentID INTEGER REFERENCES Menu (MenuId),
    Text TEXT NOT NULL,
    Url TEXT,
    ProjectName TEXT NOT NULL
);

CREATE TABLE EmployeeMenu (
    EmployeeID INTEGER NOT NULL REFERENCES Employee (EmployeeID),
    MenuId INTEGER NOT NULL REFERENCES Menu (MenuId),
    PRIMARY KEY (EmployeeID, MenuId)
);

INSERT INTO Company VALUES
    (1, 'Telretor Fire Services', '~/images/logo/Telretor.jpg'),
    (2, 'Northwind Safety', NULL);

INSERT INTO Employee VALUES
    (1, 1, 'anita', 'OmHOozjYN36Rvv0lVUHOS01VjYvbJx3AswiGX1nPu0I=', 'yIYPuU5xUfZ6ymFpCHldUA==', 'Anita Rao', '~/images/employee/anita.jpg', 'Fire Safety Audit', 0),
    (2, 2, 'ravi', '60Fw+cJwYVIc3JBlKPRK+gAPMI2wvI/L8ztTP6OhDTs=', 'E3hW5/ZzTi4XHmrRXUOgbg==', 'Ravi Kumar', NULL, 'Security Patrol', 0);

INSERT INTO Menu VALUES
    (1, NULL, 'Dashboard', 'Dashboard.aspx', 'Fire Safety Audit'),
    (2, NULL, 'Setup', NULL, 'Fire Safety Audit'),
    (3, 2, 'Sites', 'Dashboard.aspx?view=sites', 'Fire Safety Audit'),
    (4, 2, 'Employees', 'Dashboard.aspx?view=employees', 'Fire Safety Audit'),
    (5, NULL, 'Dashboard', 'Dashboard.aspx', 'Security Patrol'),
    (6, NULL, 'Team', NULL, 'Security Patrol'),
    (7, 6, 'Guards', 'Dashboard.aspx?view=guards', 'Security Patrol');

INSERT INTO EmployeeMenu VALUES
    (1, 1), (1, 2), (1, 3), (1, 6),
    (2, 5), (2, 6), (2, 7);
