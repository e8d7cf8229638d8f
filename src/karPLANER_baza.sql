-- Struktura bazy danych programu karPLANER
CREATE TABLE db_param (
    par_id nvarchar(100) NOT NULL PRIMARY KEY,
    grupa nvarchar(100),
    nazwa nvarchar(255),
    wartosc nvarchar(4000)
)
GO
-- Tematy: drzewo (par_id), kolejność, wygląd w menu i kolory wierszy zadań
CREATE TABLE pla_tematy (
    tem_id int NOT NULL PRIMARY KEY,
    nazwa nvarchar(30) NOT NULL,
    par_id int NOT NULL DEFAULT 0,
    kolejnosc int NOT NULL DEFAULT 0,
    nod_kolor nvarchar(50),
    nod_rgb int,
    nod_styl nvarchar(4),
    nod_ukryty bit NOT NULL DEFAULT 0,
    nod_alias int,
    zad_kolor nvarchar(50),
    zad_rgb int
)
GO
-- Statusy: jak tematy, z dodatkowym stylem tekstu zadań
CREATE TABLE pla_statusy (
    stat_id int NOT NULL PRIMARY KEY,
    nazwa nvarchar(30) NOT NULL,
    par_id int NOT NULL DEFAULT 0,
    kolejnosc int NOT NULL DEFAULT 0,
    nod_kolor nvarchar(50),
    nod_rgb int,
    nod_styl nvarchar(4),
    nod_ukryty bit NOT NULL DEFAULT 0,
    nod_alias int,
    zad_kolor nvarchar(50),
    zad_rgb int,
    zad_styl nvarchar(4)
)
GO
-- Zadania
CREATE TABLE pla_zadania (
    zad_id bigint NOT NULL PRIMARY KEY,
    tem_id int NOT NULL,
    stat_id int NOT NULL,
    nazwa nvarchar(4000) NOT NULL,
    termin datetime,
    uwagi nvarchar(4000),
    pliki int,
    zapis datetime,
    zmiana datetime
)
GO
-- Pliki zadań
CREATE TABLE pla_pliki (
    plik_id bigint NOT NULL PRIMARY KEY,
    zad_id bigint NOT NULL,
    lp int NOT NULL,
    nazwa nvarchar(255) NOT NULL,
    typ nvarchar(50),
    rozmiar bigint NOT NULL,
    data datetime NOT NULL,
    plik image
)
GO
CREATE INDEX ix_pla_pliki_zad_id ON pla_pliki (zad_id)
GO
